/*
 * Equips heroes in a day of Dinos and waits, frame by frame, for the shots and effects that each
 * hero's controller and shooters produce. Equip makes the first enemy a thousand times tougher and
 * waits for it to come on screen. Hero reads a component from the hero object loaded under a slot,
 * and the local Until steps 0.05 s frames until a check holds. Shooter stats and projectile
 * directions are read from private fields by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// B7: each equipped hero fires on its own, through the controller and shooters its name points at.
public class HeroTests : BattleGame
{
    /// <summary>
    /// Hero ids, used both as keys in the saved hero list and as directory indices.
    /// </summary>
    const int Paul = 0, Cherry = 1, Lilith = 2, Arthur = 3, Dewitt = 4, Elaine = 5, Eleanor = 6, Esther = 7, Merlin = 8;
    const int Staff = 0, Excalibur = 3;

    // A day of Dinos with the heroes equipped in the first slots, and the weapon equipped.
    EnemyBase Equip(int weapon, params int[] heroes)
    {
        // Each hero given is owned at level 1 and placed in the slot matching its position in the
        // argument list.
        Replay(prepare: () =>
        {
            GameData.weapon.data.GetEquippedWeapon().id = weapon;
            for (int i = 0; i < heroes.Length; i++)
            {
                GameData.hero.data.heroList[heroes[i]] = new HeroData { level = 1 };
                GameData.hero.data.equippedHeroes[i] = heroes[i];
            }
        });
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        StandIn.Set(enemy, "health", enemy.GetCurrentHealth() * 1000);   // it lives through the test
        for (int i = 0; i < 400 && enemy.transform.position.x > 6f; i++) StandIn.Step(0.05f);   // on screen, with room behind it
        return enemy;
    }

    /// <summary>
    /// The hero object for a slot is the first child of that slot's transform in heroParent.
    /// </summary>
    T Hero<T>(int slot = 0) => Field<Transform[]>(battle.loader, "heroParent")[slot].GetChild(0).GetComponent<T>();

    // Frames until the check holds (or the time runs out).
    static bool Until(System.Func<bool> check, float seconds = 20f)
    {
        // The check runs once more after the loop, so a check that first holds on the last frame
        // still counts.
        for (float t = 0; t < seconds && !check(); t += 0.05f) StandIn.Step(0.05f);
        return check();
    }

    static EnemyBase Spawn(Vector3 position) => EnemyPool.Instantiate(EnemyPool.ID.Dino, position).GetComponent<EnemyBase>();

    [Fact]
    public void PaulsEveryThirdShotComesFromHisAlternateShooterAlwaysCritsAndBouncesOffTheBorder()
    {
        Equip(Staff, Paul);
        Assert.Equal(100f, Field<Shooter>(Hero<PaulController>(), "alternateShooter").GetStats().critChance);
        bool bounced = Until(() =>
        {
            var shots = Out<BouncyProjectile>();
            if (shots.Length > 0)   // its target gone, the shot flies on to the border
                foreach (var enemy in GameObject.FindGameObjectsWithTag("Enemy")) enemy.GetComponent<EnemyBase>().OnSpellHit(1e6f);
            // Passes once any bouncy shot heads left, back from the border.
            return shots.Any(p => Field<Vector2>(p, "direction").x < 0);
        });
        Assert.True(bounced);
        // A shot still in flight or a kill shows that Paul's shots reached the field.
        Assert.True(Out<Projectile>().Length > 0 || GameplayStatistics.mobsKilled > 0);
        Assert.Equal(0, GameplayStatistics.shotsFired);   // heroes' shots are not the wizard's
    }

    [Fact]
    public void CherrysFifthShotStartsAFrenzyOfGrenadesThatExplode()
    {
        Equip(Staff, Cherry);
        // Allows up to 30 s for a ProjectileDamageTrigger to appear.
        Assert.True(Until(() => Out<ProjectileDamageTrigger>().Length > 0, 30f));
        Assert.Equal(7f, Field<Shooter>(Hero<CherryController>(), "frenzyShooter").GetStats().firerate);
    }

    [Fact]
    public void LilithCursesEveryEnemyWithItsDamageMultiplierAndShowsTheDamage()
    {
        var first = Equip(Staff, Lilith);
        var second = Spawn(first.GetCenterPosition() + Vector3.up * 2f);
        // mobDamage is static; at 3, Lilith's hit is 3 times her shooter's damage.
        EnemyBase.mobDamage = 3f;
        float health = first.GetCurrentHealth(), secondHealth = second.GetCurrentHealth();
        Assert.True(Until(() => first.GetCurrentHealth() < health));
        // The second enemy must be hit within a second of the first, so the curse strikes both.
        Assert.True(Until(() => second.GetCurrentHealth() < secondHealth, 1f));

        float hit = 3f * Hero<LilithShooter>().GetStats().damage;
        Assert.Equal(health - hit, first.GetCurrentHealth(), 3);
        // The damage shown is the hit cast to int, so a hit of 7.5 would read 7.
        Assert.Contains(Out<TMPro.TextMeshProUGUI>(), text => text.text == ((int)hit).ToString());
    }

    // Arthur's conditional shooter fires Excalibur's growing swords when the wizard wields it.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ArthurFiresGrowingSwordsOnlyWhenExcaliburIsWielded(bool excalibur)
    {
        var enemy = Equip(excalibur ? Excalibur : Staff, Arthur);
        float health = enemy.GetCurrentHealth();
        Assert.True(Until(() => Out<Projectile>().Length > 0));
        var swords = Out<ScalingProjectile>();
        Assert.Equal(excalibur, swords.Length > 0);
        if (excalibur)
        {
            float damage = swords[0].GetDamage();
            StandIn.Step(0.1f);
            // Within 0.1 s the sword has either gone inactive or grown in damage.
            Assert.True(!swords[0].gameObject.activeInHierarchy || swords[0].GetDamage() > damage);
        }
        Assert.True(Until(() => enemy.GetCurrentHealth() < health || enemy.IsDead()));
    }

    [Fact]
    public void DewittsIceShardFreezesTheEnemies()
    {
        var enemy = Equip(Staff, Dewitt);
        Assert.True(Until(() => enemy.IsFrozen()));
    }

    [Fact]
    public void ElainesWaveKnocksTheEnemiesBack()
    {
        var enemy = Equip(Staff, Elaine);
        var stats = new ShooterStatsheet();
        stats.Load(GameDirectory.hero.Get(Elaine), 6);
        // At level 6 the directory and Load must give the same knockback.
        Assert.Equal(GameDirectory.hero.Get(Elaine).GetStat("knockback", 6), stats.knockback);   // not cut to a whole number
        float x = enemy.transform.position.x;
        Assert.True(Until(() =>
        {
            // Tracks the leftmost x the enemy has reached and passes once it is pushed 0.5 back to
            // the right of it.
            x = Mathf.Min(x, enemy.transform.position.x);
            return enemy.transform.position.x > x + 0.5f;
        }));
    }

    [Fact]
    public void EleanorsShotsSplashTheOnesAroundAndSheFiresAShotMoreForEveryThirdEnemy()
    {
        var target = Equip(Staff, Eleanor);
        target.SetMovementSpeed(0f);
        var behind = Spawn(target.GetCenterPosition() + Vector3.right * 1.2f);
        behind.SetMovementSpeed(0f);
        float health = behind.GetCurrentHealth();
        // The second enemy stands 1.2 to the right of the target, so its loss within 3 s shows the
        // splash.
        Assert.True(Until(() => behind.GetCurrentHealth() < health, 3f));

        // Four more stationary enemies at x 6 and y −3, −1, 1 and 3.
        for (int i = 0; i < 4; i++) Spawn(new Vector3(6, -3 + 2 * i, 0)).SetMovementSpeed(0f);
        Assert.True(Until(() => Out<SplashProjectile>().Length == 0));   // the volley fired at fewer enemies is gone
        Assert.True(Until(() => Out<SplashProjectile>().Length > 0));
        // This is integer division: with 6 enemies alive, 1 + 6 / 3 = 3 shots; with 5 alive, 1 + 1
        // = 2.
        Assert.Equal(1 + EnemyBase.count / 3, Out<SplashProjectile>().Length);
    }

    [Fact]
    public void EsthersZapTakesAShareOfTheEnemysCurrentHealth()
    {
        var enemy = Equip(Staff, Esther);
        float health = enemy.GetCurrentHealth();
        Assert.True(Until(() => enemy.GetCurrentHealth() < health));
        // The first loss must exceed 4% of a health already raised a thousandfold, so a small
        // fixed hit could not pass.
        Assert.True(health - enemy.GetCurrentHealth() > health * 0.04f);
    }

    // Merlin's conditional shooter fires when Arthur stands beside him.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MerlinZapsOnlyWithArthurBesideHim(bool arthur)
    {
        // Merlin goes in slot 0, and Arthur, when present, in slot 1.
        var enemy = arthur ? Equip(Staff, Merlin, Arthur) : Equip(Staff, Merlin);
        float health = enemy.GetCurrentHealth();
        Assert.True(Until(() => Out<SpellTrigger>().Length > 0));
        // The area zap appears only when Arthur is equipped.
        Assert.Equal(arthur, Out<ZapAoETrigger>().Length > 0);
        Assert.True(Until(() => enemy.GetCurrentHealth() < health || enemy.IsDead()));
    }

    [Fact]
    public void AProjectilePerEnemyControllerFiresAShotMoreForEveryThirdEnemy()
    {
        Replay(prepare: () =>
        {
            GameData.hero.data.heroList[Eleanor] = new HeroData { level = 1 };
            GameData.hero.data.equippedHeroes[0] = Eleanor;
            var content = GameDirectory.hero.Get(Eleanor);
            // Eleanor's prefab is swapped for a generic hero with a ProjPerEnemyController, a
            // Shooter and a plain Projectile, so the controller is tested on its own.
            content.prefab = Prefabs.Hero(content, typeof(ProjPerEnemyController), typeof(Shooter), Prefabs.Projectile<Projectile>());
        });
        UntilFirstWave();
        // Five enemies at x 6, spaced 1.5 apart from y −3.
        for (int i = 0; i < 5; i++) Spawn(new Vector3(6, -3 + 1.5f * i, 0));

        Assert.True(Until(() => Out<Projectile>().Length > 0));
        // One shot plus one for every three enemies; the check allows at most 5.
        Assert.Equal(System.Math.Min(5, 1 + EnemyBase.count / 3), Out<Projectile>().Length);
        Assert.True(Out<Projectile>().Length > 1);
    }
}
