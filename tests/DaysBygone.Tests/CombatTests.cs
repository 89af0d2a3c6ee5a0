using System;
using UnityEngine;
using Xunit;

// B5-B6: status effects on enemies, and the wizard's weapon with each kind of projectile and controller.
public class CombatTests : BattleGame
{
    EnemyBase FirstEnemyOnScreen()
    {
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        while (enemy.transform.position.x > 7f) StandIn.Step(0.1f);
        return enemy;
    }

    [Fact]
    public void SlowFreezeDamageOverTimeAndKnockbackActOnAnEnemyAndWearOff()
    {
        Day();
        var enemy = FirstEnemyOnScreen();

        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Slow, percent = 0.5f, duration = 1f });
        StandIn.Step(0.1f);
        Assert.Equal(0.5f, enemy.GetSlowPercent(), 3);
        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Freeze, percent = 1f, duration = 0.5f });
        StandIn.Step(0.1f);
        Assert.True(enemy.IsFrozen());
        float x = enemy.transform.position.x;
        StandIn.Run(0.3f, 0.1f);
        Assert.Equal(x, enemy.transform.position.x, 3);
        StandIn.Run(0.3f, 0.1f);
        Assert.False(enemy.IsFrozen());
        Assert.Equal(0.5f, enemy.GetSlowPercent(), 3);
        StandIn.Run(1f, 0.1f);
        Assert.Equal(1f, enemy.GetSlowPercent(), 3);

        float health = enemy.GetCurrentHealth();
        var dot = new DoTEffect();
        dot.InitDoT(4f, 1f, 0.25f);
        enemy.OnDoT(dot);
        StandIn.Run(1.5f, 0.1f);
        Assert.Equal(health - 4f, enemy.GetCurrentHealth(), 3);

        x = enemy.transform.position.x;
        enemy.OnProjectileKnockback(Vector3.right * 2f);
        StandIn.Run(0.5f, 0.1f);
        Assert.True(enemy.transform.position.x > x + 1f);
    }

    static GameObject Projectile(Type type)
    {
        var prefab = (GameObject)typeof(Prefabs).GetMethod(nameof(Prefabs.Projectile)).MakeGenericMethod(type).Invoke(null, null);
        var projectile = prefab.GetComponent<Projectile>();
        if (projectile is ExplosiveProjectile || projectile is GrenadeProjectile)
            foreach (var field in new[] { "explosionPrefab", "critExplosionPrefab" })
            {
                var explosion = StandIn.Prefab("Explosion", typeof(CircleCollider2D), typeof(ProjectileDamageTrigger), typeof(PooledObjectTimedDestroy));
                StandIn.Set(projectile, field, explosion);
            }
        if (projectile is SplashProjectile)
        {
            var splash = new GameObject { name = "Splash" };
            splash.transform.SetParent(prefab.transform);
            var area = splash.AddComponent<CircleCollider2D>();
            var response = splash.AddComponent<ProjectileSplashDamage>();
            var component = splash.AddComponent<ProjectileSplash>();
            StandIn.Set(component, "projectile", projectile);
            StandIn.Set(component, "splashArea", area);
            StandIn.Set(component, "splashResponse", new ProjectileSplashResponse[] { response });
            StandIn.Set(projectile, "splash", component);
        }
        if (projectile is LevitationProjectile) StandIn.Set(projectile, "onTriggerEnter", true);
        new Wire().Fill(projectile);
        return prefab;
    }

    [Theory]
    [InlineData(typeof(Projectile))]
    [InlineData(typeof(BouncyProjectile))]
    [InlineData(typeof(ExplosiveProjectile))]
    [InlineData(typeof(GrenadeProjectile))]
    [InlineData(typeof(HomingProjectile))]
    [InlineData(typeof(FloatingProjectile))]
    [InlineData(typeof(LevitationProjectile))]
    [InlineData(typeof(SplashProjectile))]
    [InlineData(typeof(ScalingProjectile))]
    public void TheWizardFiresTheEquippedWeaponAtThePointerAndItsProjectilesHitEnemies(Type projectile)
    {
        Day(prepare: () => GameDirectory.weapon.Get(0).shooterPrefab = Prefabs.WeaponShooter(Projectile(projectile)));
        var enemy = FirstEnemyOnScreen();
        float health = enemy.GetCurrentHealth();

        for (int i = 0; i < 100 && enemy.GetCurrentHealth() == health && enemy.gameObject.activeInHierarchy; i++)
        {
            StandIn.PointerAtWorld(enemy.GetCenterPosition(), true);
            StandIn.Step(0.05f);
        }

        Assert.True(GameplayStatistics.shotsFired > 0);
        Assert.True(enemy.GetCurrentHealth() < health || !enemy.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ASingleProjectileWeaponFiresOnceForTheWholeDay()
    {
        Day(prepare: () =>
        {
            var scythe = StandIn.Prefab("Scythe", typeof(Shooter), typeof(SingleProjPlayerController), typeof(PlayerAnimWeapon));
            StandIn.Set(scythe.GetComponent<Shooter>(), "projectilePrefab", Projectile(typeof(FloatingProjectile)));
            StandIn.Set(scythe.GetComponent<PlayerController>(), "shooter", scythe.GetComponent<Shooter>());
            StandIn.Set(scythe.GetComponent<PlayerController>(), "animType", PlayerAnim.AnimType.Hadez);
            GameDirectory.weapon.Get(0).shooterPrefab = scythe;
        });
        FirstEnemyOnScreen();
        StandIn.PointerAtWorld(new Vector3(3, 0, 0), true);
        StandIn.Run(4f, 0.05f);
        Assert.Equal(1, GameplayStatistics.shotsFired);
    }
}
