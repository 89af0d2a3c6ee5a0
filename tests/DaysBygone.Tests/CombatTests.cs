/*
 * Checks enemy status effects and each wizard weapon by driving a battle one frame at a time. Each
 * test starts a day and waits for the first wave. It then steps time through StandIn and reads
 * health, positions and the projectiles that Out finds in flight. The pointer helpers press the
 * pointer at a world point for each 0.05 s frame, and FirstShot repeats that until a projectile of
 * the asked type exists. Several checks read private fields by name through Field, so a renamed
 * field fails the test rather than the build.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// B5-B6: status effects on enemies, and the wizard's weapons, each with its own controller and projectile.
public class CombatTests : BattleGame
{
    /// <summary>
    /// Takes the first object tagged Enemy and steps 0.1 s frames, with no cap, until its x is at
    /// most 7, the point these tests treat as on screen.
    /// </summary>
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
        Replay();
        var enemy = FirstEnemyOnScreen();

        // GetSlowPercent reads as the speed factor left: this 50% slow gives 0.5, and with nothing
        // active it is 1.
        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Slow, percent = 0.5f, duration = 1f });
        StandIn.Step(0.1f);
        Assert.Equal(0.5f, enemy.GetSlowPercent(), 3);
        // The freeze lasts 0.5 s and is laid over the running slow, which is 0.1 s old and has 0.9
        // s left.
        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Freeze, percent = 1f, duration = 0.5f });
        StandIn.Step(0.1f);
        Assert.True(enemy.IsFrozen());
        float x = enemy.transform.position.x;
        StandIn.Run(0.3f, 0.1f);
        Assert.Equal(x, enemy.transform.position.x, 3);
        StandIn.Run(0.3f, 0.1f);
        // Now 0.7 s into the freeze, its 0.5 s are over, but the slow has run only 0.8 of its 1 s,
        // so 0.5 returns.
        Assert.False(enemy.IsFrozen());
        Assert.Equal(0.5f, enemy.GetSlowPercent(), 3);
        StandIn.Run(1f, 0.1f);
        // After a further second the slow is 1.8 s old and gone, so the factor is back to 1.
        Assert.Equal(1f, enemy.GetSlowPercent(), 3);

        // the greatest slow wears off while two weaker ones run: the stronger of them takes over
        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Slow, percent = 0.2f, duration = 2f });
        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Slow, percent = 0.3f, duration = 1f });
        enemy.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Slow, percent = 0.4f, duration = 0.3f });
        StandIn.Run(0.5f, 0.1f);
        // At 0.5 s the 0.4 slow (0.3 s) has ended; of the 0.3 and 0.2 slows left the 0.3 one
        // rules, so 1 − 0.3 = 0.7.
        Assert.Equal(0.7f, enemy.GetSlowPercent(), 3);
        // Another 2 s, 2.5 in all, outlasts the longest slow of 2 s, so the damage check starts
        // with no slow active.
        StandIn.Run(2f, 0.1f);

        float health = enemy.GetCurrentHealth();
        var dot = new DoTEffect();
        dot.InitDoT(4f, 1f, 0.25f);
        enemy.OnDoT(dot);
        StandIn.Run(1.5f, 0.1f);
        // Over 1.5 s health falls by exactly 4, the first InitDoT argument: all of it lands in
        // that time and nothing more.
        Assert.Equal(health - 4f, enemy.GetCurrentHealth(), 3);

        x = enemy.transform.position.x;
        enemy.OnProjectileKnockback(Vector3.right * 2f);
        StandIn.Run(0.5f, 0.1f);
        // A push of 2 units to the right must carry the enemy more than 1 unit right within half a
        // second, against its walk to the left.
        Assert.True(enemy.transform.position.x > x + 1f);
    }

    // A day of Dinos with the weapon of that id equipped.
    void Wield(int weapon) => Replay(prepare: () => GameData.weapon.data.GetEquippedWeapon().id = weapon);

    // The pointer held over a point until the weapon's first projectile is out (once the wizard stands ready).
    T FirstShot<T>(Vector3 world) where T : Projectile
    {
        // Up to 200 frames of 0.05 s, ten seconds in all; if nothing of type T is out by then,
        // First throws InvalidOperationException and the test fails there.
        for (int i = 0; i < 200 && Out<T>().Length == 0; i++) HoldPointer(world, 0.05f);
        return Out<T>().First();
    }

    static void HoldPointer(Vector3 world, float seconds)
    {
        // One frame for each 0.05 s step begun below seconds: 0.05 gives one frame, 1 about
        // twenty.
        for (float t = 0; t < seconds; t += 0.05f)
        {
            // The pointer is set down before each step so every frame sees it held; false, as in
            // the arm test, releases it.
            StandIn.PointerAtWorld(world, true);
            StandIn.Step(0.05f);
        }
    }

    [Fact]
    public void TheStaffFiresAtThePointerAndItsHitsCountTowardTheAccuracy()
    {
        Wield(0);
        var enemy = FirstEnemyOnScreen();
        float health = enemy.GetCurrentHealth();

        // Aims at the enemy's centre for up to 100 frames and stops as soon as its health changes
        // or its object is inactive, so a kill in one shot also ends the loop.
        for (int i = 0; i < 100 && enemy.GetCurrentHealth() == health && enemy.gameObject.activeInHierarchy; i++)
            HoldPointer(enemy.GetCenterPosition(), 0.05f);

        Assert.True(GameplayStatistics.shotsFired > 0);
        Assert.True(enemy.GetCurrentHealth() < health || !enemy.gameObject.activeInHierarchy);
        Assert.True(GameplayStatistics.GetShotAccuracy() > 0);

        // a controller whose prefab holds no shooter loads and fires nothing
        Make<PlayerController>().Load();
    }

    // The arm turns back from a stab aimed below it the short way round, through 0 degrees.
    [Fact]
    public void AfterAStabTheArmTurnsBackTheShortWayRound()
    {
        Wield(0);
        var player = battle.player;
        // Rest angle 10 degrees and stab angle −30, so the way back is either the short 40 degrees
        // through 0 or the long 320 degrees through 180.
        Field<PlayerAnim.PlayerArms>(player, "defaultArms").lArm.rotation = Quaternion.Euler(0, 0, 10);
        Field<PlayerAnim.PlayerArms>(player, "stabArms").lArm.rotation = Quaternion.Euler(0, 0, -30);
        var arm = Field<PlayerAnim.PlayerArms>(player, "animArms").lArm;
        FirstShot<Projectile>(new Vector3(5, -4, 0));
        StandIn.PointerAtWorld(new Vector3(5, -4, 0), false);
        StandIn.Step(0.05f);
        // With the pointer released after the stab, the arm holds the stab angle; −30 reads back
        // as 330 because eulerAngles lies in 0 to 360.
        Assert.Equal(330f, arm.eulerAngles.z, 1);
        player.OnStabAnimEnd();
        StandIn.Step(0.05f);
        // Any angle strictly between 10 and 330 would mean the arm went the long way round.
        Assert.True(arm.eulerAngles.z > 330f || arm.eulerAngles.z <= 10f);
    }

    [Fact]
    public void TheBowsArrowsTurnTowardThePointer()
    {
        Wield(1);
        var arrow = FirstShot<HomingProjectile>(new Vector3(5, 3, 0));
        float up = Field<Vector2>(arrow, "direction").y;
        HoldPointer(new Vector3(5, -4, 0), 0.3f);
        // The shot first heads up toward (5, 3); 0.3 s of pointer below must bend the y of its
        // direction down by more than 0.1.
        Assert.True(Field<Vector2>(arrow, "direction").y < up - 0.1f);
    }

    [Fact]
    public void TheEmberRodsShotExplodesOnTheEnemiesAroundTheOneItHits()
    {
        Wield(2);
        var enemy = FirstEnemyOnScreen();
        // Both enemies stand still, the second 1.2 units above the first, and only the second
        // one's health is checked after a second of aiming at the first.
        enemy.SetMovementSpeed(0f);
        var beside = EnemyPool.Instantiate(EnemyPool.ID.Dino, enemy.GetCenterPosition() + Vector3.up * 1.2f).GetComponent<EnemyBase>();
        beside.SetMovementSpeed(0f);
        float health = beside.GetCurrentHealth();

        HoldPointer(enemy.GetCenterPosition(), 1f);

        Assert.True(beside.GetCurrentHealth() < health);
    }

    [Fact]
    public void ExcaliburFloatsToThePointerAndStaysThereWhileItIsHeld()
    {
        Wield(3);
        var point = new Vector3(-2, 3, 0);
        var sword = FirstShot<FloatingProjectile>(point);
        float nearest = float.MaxValue;
        for (int i = 0; i < 80; i++)
        {
            HoldPointer(point, 0.05f);
            nearest = Mathf.Min(nearest, (sword.transform.position - point).magnitude);
        }
        // The closest approach over 80 frames shows the sword reached the point; the final
        // distance shows it stays there.
        Assert.True(nearest < 0.1f);
        Assert.True((sword.transform.position - point).magnitude < 0.5f, sword.transform.position.ToString());
    }

    // Thrown once for the day, the scythe follows the pointer dragged across the field, settles on it and
    // keeps cutting what it hovers.
    [Fact]
    public void TheHadezScytheIsThrownOnceForTheDayFollowsThePointerAndKeepsCuttingWhatItHovers()
    {
        Wield(4);
        var enemy = FirstEnemyOnScreen();
        enemy.SetMovementSpeed(0f);
        // Health is raised a thousandfold so the enemy outlives 80 frames of cutting.
        StandIn.Set(enemy, "health", enemy.GetCurrentHealth() * 1000);
        var from = new Vector3(-4, -3, 0);
        var scythe = FirstShot<LevitationProjectile>(from);
        // Drags the pointer in 40 steps of 0.05 s from (−4, −3) to the enemy, so the scythe must
        // follow a moving point.
        for (int i = 1; i <= 40; i++) HoldPointer(Vector3.Lerp(from, enemy.GetCenterPosition(), i / 40f), 0.05f);
        // Distinct health values: more than two means the health changed at least twice while the
        // scythe hovered.
        var healths = new System.Collections.Generic.HashSet<float>();

        for (int i = 0; i < 80; i++)
        {
            HoldPointer(enemy.GetCenterPosition(), 0.05f);
            healths.Add(enemy.GetCurrentHealth());
        }

        Assert.True((scythe.transform.position - enemy.GetCenterPosition()).magnitude < 0.5f, scythe.transform.position.ToString());
        Assert.Equal(1, GameplayStatistics.shotsFired);
        Assert.True(healths.Count > 2, string.Join(",", healths));
        // Single also fails on zero or two scythes, so no second throw replaced or joined the
        // first.
        Assert.Single(Out<LevitationProjectile>());
    }

    // Caps slides on the impulses of its Move clip, which its drag damps: its speed stays bounded, and frozen
    // it comes to rest.
    [Fact]
    public void CapsSlidesAtABoundedSpeedAndStopsWhenFrozen()
    {
        Replay(4);
        UntilFirstWave();
        var caps = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        var body = caps.GetComponent<Rigidbody2D>();
        float fastest = 0;
        for (int i = 0; i < 40; i++)
        {
            StandIn.Step(0.1f);
            fastest = Mathf.Max(fastest, body.velocity.magnitude);
        }
        // The fastest of 40 frames (four seconds) must fall between 0.1 and 1.5: Caps moves, yet
        // its speed stays bounded.
        Assert.InRange(fastest, 0.1f, 1.5f);

        caps.OnSlow(new SlowEffect { type = SlowEffect.SlowType.Freeze, percent = 1f, duration = 5f });
        // The freeze lasts 5 s. After 2.5 s the drag has brought Caps to rest, and over the next
        // second, still inside the freeze, x may drift at most 0.05.
        StandIn.Run(2.5f, 0.1f);
        float x = caps.transform.position.x;
        StandIn.Run(1f, 0.1f);
        Assert.InRange(caps.transform.position.x, x - 0.05f, x + 0.05f);
    }
}
