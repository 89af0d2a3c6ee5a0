/*
 * Tests of the bosses on days 5, 10, 15, 20 and 25. Boss(day) plays the day, killing each ordinary
 * mob as it nears the screen, until a BossBase shows up. The theory checks that boss's kind, the
 * boss music and that it passes through at least two states, one of them its own. A huge spell hit
 * must then put it in BossDeathState and win the day, updating the statistics, the stage and the
 * crate. The fact forces Gatekeeper to roll the most summons and checks two come out before it
 * reaches the base.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// B9: every fifth day ends with a boss (the five in turn), which goes through its states and dies through BossDeathState.
public class BossTests : BattleGame
{
    [Theory]
    [InlineData(EnemyPool.ID.Caveman, 5, typeof(BossHitBackState))]
    [InlineData(EnemyPool.ID.Dragon, 10, typeof(DragonChannelingState))]
    [InlineData(EnemyPool.ID.Ancient, 15, typeof(AncientAttackState))]
    [InlineData(EnemyPool.ID.Gatekeeper, 20, typeof(GatekeeperMovementState))]
    [InlineData(EnemyPool.ID.Lucifer, 25, typeof(LuciferAttackState))]
    public void EachFifthDaysBossInTurnFollowsItsStatesAndItsDeathWinsTheDay(EnemyPool.ID kind, int day, System.Type own)
    {
        var boss = Boss(day);
        Assert.NotNull(boss);
        Assert.Equal(kind, boss.GetComponent<EnemyContent>().id);
        Assert.True(Field<AudioSourceController>(battle.stageBGM, "bossBGM").IsPlaying());

        var states = new HashSet<System.Type>();
        // Up to 300 frames (30 s), recording the type of each active state, until two different
        // types have been seen.
        for (int i = 0; i < 300 && states.Count < 2; i++)
        {
            StandIn.Step(0.1f);
            states.Add(boss.activeState.GetType());
        }
        // On failure, the message lists the state types that were seen.
        Assert.True(states.Count >= 2, string.Join(",", states));
        Assert.Contains(own, states);

        // Ten times the boss's total health, so the spell certainly kills it.
        boss.OnSpellHit(boss.GetTotalHealth() * 10);
        Assert.IsType<BossDeathState>(boss.activeState);
        for (int i = 0; i < 200 && !GameStateHandler.IsState(GameStateHandler.State.Victory); i++)
        {
            StandIn.Step(0.1f);
            KillMobs();
        }
        Assert.Equal(1, GameData.statistic.data.bossesKilled);
        Assert.Equal(day + 1, GameData.resource.data.stage);
        // Winning moves the stage on to day + 1 and gives one crate.
        Assert.Equal(1, GameData.resource.data.crate);
    }

    // The Gatekeeper's Summon clip ends by setting its own trigger again until the rolled summons are out.
    [Fact]
    public void Day20sGatekeeperRollingTwoSummonsSummonsTwiceThenChargesAndHitsTheBase()
    {
        var boss = Boss(20);
        var summon = boss.GetComponent<GatekeeperSummonState>();
        StandIn.Set(boss.GetComponent<GatekeeperMovementState>(), "summonChance", 1f);
        // With summonChance at 1 and the minimum equal to the maximum, the roll always gives
        // maxSummons, and the test expects that to be 2.
        StandIn.Set(summon, "minSummons", Field<int>(summon, "maxSummons"));

        int summonsOut = 0;
        for (int i = 0; i < 400 && Base.GetHealth() == Base.GetTotalHealth(); i++)
        {
            StandIn.Step(0.1f);
            KillMobs();
            // Keeps the largest summonCount seen during the run.
            summonsOut = System.Math.Max(summonsOut, Field<int>(summon, "summonCount"));
        }
        Assert.Equal(2, summonsOut);
        Assert.True(Base.GetHealth() < Base.GetTotalHealth());
    }

    // The day's scene, played with the mobs dying as they come, until its boss is out.
    BossBase Boss(int day)
    {
        Day(day);
        BossBase boss = null;
        // Up to 1500 frames (150 s); if no boss appears, the method returns null.
        for (int i = 0; i < 1500 && boss == null; i++)
        {
            StandIn.Step(0.1f);
            KillMobs();
            boss = GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<BossBase>()).FirstOrDefault(b => b != null);
        }
        return boss;
    }
}
