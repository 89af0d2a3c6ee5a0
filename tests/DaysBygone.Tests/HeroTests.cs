using System;
using UnityEngine;
using Xunit;

// B7: an equipped hero fires on its own, through each kind of hero controller and hero shooter.
public class HeroTests : BattleGame
{
    // A hero's shot: a projectile, Lilith's curse, or a spell trigger that covers the field for a moment.
    static GameObject Shot(Type shooter)
    {
        if (shooter == typeof(LilithShooter)) return StandIn.Prefab("Curse", typeof(TargetedEnemySpell));
        var trigger = shooter == typeof(DewittShooter) ? typeof(IceShardAoETrigger) : shooter == typeof(ElaineShooter) ? typeof(TravellingKnockbackTrigger)
            : shooter == typeof(EstherShooter) ? typeof(ZapAoETrigger) : null;
        if (trigger == null) return Prefabs.Projectile<Projectile>();
        var shot = StandIn.Prefab("Shot", typeof(BoxCollider2D), trigger, typeof(PooledObjectTimedDestroy));
        shot.GetComponent<BoxCollider2D>().size = new Vector2(30, 12);
        StandIn.Set(shot.GetComponent<PooledObjectTimedDestroy>(), "timeBeforeDespawn", 0.2f);
        return shot;
    }

    static GameObject Hero(Type controller, int id, Type shooter)
    {
        var hero = Prefabs.Hero(controller, shooter, Shot(shooter), GameDirectory.hero.Get(id));
        foreach (var field in new[] { "alternateShooter", "frenzyShooter", "conditionalShooter" })
        {
            var child = new GameObject { name = field };
            child.transform.SetParent(hero.transform);
            var other = child.AddComponent<Shooter>();
            StandIn.Set(other, "projectilePrefab", Prefabs.Projectile<Projectile>());
            try { StandIn.Set(hero.GetComponent<AIController>(), field, other); }
            catch (MissingFieldException) { }
        }
        return hero;
    }

    [Theory]
    [InlineData(typeof(AIController), 0, typeof(Shooter))]
    [InlineData(typeof(AlternateShooterController), 0, typeof(Shooter))]
    [InlineData(typeof(PaulController), 0, typeof(Shooter))]
    [InlineData(typeof(CherryController), 1, typeof(Shooter))]
    [InlineData(typeof(LilithAIController), 2, typeof(LilithShooter))]
    [InlineData(typeof(ArthurController), 3, typeof(Shooter))]
    [InlineData(typeof(ConditionalShooterController), 3, typeof(Shooter))]
    [InlineData(typeof(HeroConditionController), 3, typeof(Shooter))]
    [InlineData(typeof(ProjPerEnemyController), 3, typeof(Shooter))]
    [InlineData(typeof(AIController), 0, typeof(DewittShooter))]
    [InlineData(typeof(AIController), 0, typeof(ElaineShooter))]
    [InlineData(typeof(AIController), 3, typeof(EleanorShooter))]
    [InlineData(typeof(AIController), 0, typeof(EstherShooter))]
    public void AnEquippedHeroShootsTheEnemiesOnItsOwn(Type controller, int id, Type shooter)
    {
        Day(prepare: () =>
        {
            GameData.hero.data.heroList[id] = new HeroData { level = 1 };
            GameData.hero.data.equippedHeroes[0] = id;
            GameDirectory.hero.Get(id).prefab = Hero(controller, id, shooter);
        });
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        float health = enemy.GetCurrentHealth();

        for (int i = 0; i < 200 && enemy.GetCurrentHealth() == health && enemy.gameObject.activeInHierarchy; i++) StandIn.Step(0.05f);

        Assert.Equal(0, GameplayStatistics.shotsFired);
        Assert.True(enemy.GetCurrentHealth() < health || !enemy.gameObject.activeInHierarchy);
    }
}
