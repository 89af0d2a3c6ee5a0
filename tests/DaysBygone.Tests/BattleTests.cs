/*
 * Tests of the battle scene. They cover the first day's cinematic and what loads after it, a
 * replay that skips it, wave spawning with the progress bar and fast forward, the stage pool's day
 * lookup, each mob advancing and hitting the base, a kill with its coin and gold, and a mob that
 * spawns another when it dies. Each test builds a day through Day or Replay, steps frames through
 * StandIn, and reads the scene objects and the static counters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// B1-B4: entering the battle, playing a day, enemies reaching the base, damage, death and loot.
public class BattleTests : BattleGame
{
    [Fact]
    public void TheFirstDayPlaysItsCinematicThenLoadsWeaponHeroSpellStageMusicAndTutorial()
    {
        // The prepare puts hero 0 in loadout slot 0 and Orion in spell slot 0, so the test can
        // check that both get loaded.
        Day(1, () =>
        {
            GameData.hero.data.heroList[0] = new HeroData { level = 1 };
            GameData.hero.data.equippedHeroes[0] = 0;
            GameData.spell.data.equippedSpells[0] = SPELL.Orion;
        });
        StandIn.Run(1f, 0.1f);
        Assert.True(Field<Canvas>(battle.cinematic, "canvas").enabled);
        // After a second the cinematic canvas is showing and no stage has been loaded yet.
        Assert.Null(Field<Stage>(battle.stage, "stage"));

        battle.cinematic.OnClick();
        // After the click, 400 frames of 0.1 s give the cinematic time to end and the stage,
        // heroes, spell and music to load.
        StandIn.Run(40f, 0.1f);

        Assert.NotNull(Field<Stage>(battle.stage, "stage"));
        Assert.False(Field<Canvas>(battle.cinematic, "canvas").enabled);
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Game));
        Assert.NotNull(Field<Transform>(battle.player, "shooterParent").GetChild(0).GetComponent<PlayerController>());
        Assert.NotNull(Field<Transform[]>(battle.loader, "heroParent")[0].GetChild(0).GetComponent<AIController>());
        // There is one spell icon, for the one equipped spell.
        Assert.Equal(1, battle.spellHUD.transform.childCount);
        Assert.True(Field<AudioSourceController>(battle.stageBGM, "stageBGM").IsPlaying());
        var hint = Field<GameObject>(Field<TutorialManager>(battle.loader, "tutorial"), "shootHint");
        Assert.True(hint.activeInHierarchy);
        Assert.False(Field<GameObject>(Field<TutorialManager>(battle.loader, "tutorial"), "spellHint").activeInHierarchy);
        // Holding the pointer over world point (3,0,0) for a single frame is enough to hide the
        // shoot hint.
        StandIn.PointerAtWorld(new Vector3(3, 0, 0), true);
        StandIn.Step(0.1f);
        Assert.False(hint.activeInHierarchy);
    }

    [Fact]
    public void AReplayedDayGoesStraightIntoTheGameWithNoCinematicOrHint()
    {
        Replay(1);
        StandIn.Run(1f, 0.1f);
        Assert.False(Field<Canvas>(battle.cinematic, "canvas").enabled);
        Assert.True(GameStateHandler.IsState(GameStateHandler.State.Game));
        var tutorial = Field<TutorialManager>(battle.loader, "tutorial");
        Assert.False(Field<GameObject>(tutorial, "shootHint").activeInHierarchy);
        Assert.False(Field<GameObject>(tutorial, "spellHint").activeInHierarchy);
    }

    [Fact]
    public void ADaySpawnsItsWavesFillsTheBarAndFastForwardSpawnsTheNextWaveEarly()
    {
        Replay(2);   // Rex first comes on day 2: that day opens with it
        UntilFirstWave();
        // The first enemy out on day 2 is a Rex.
        Assert.Equal(EnemyPool.ID.Rex, GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyContent>().id);
        var stage = Field<Stage>(battle.stage, "stage");
        Assert.IsType<StageGenerator>(stage);
        Assert.Equal(1, battle.WavesSpawned);
        var nodes = Field<System.Collections.Generic.List<StageProgressBarNode>>(battle.progressBar, "node");
        // The progress bar has one node per wave of the day.
        Assert.Equal(((StageGenerator)stage).GetWaveCount(2), nodes.Count);
        StandIn.Run(2f, 0.1f);
        float fill = Field<UnityEngine.UI.Image>(nodes[0], "fill").fillAmount;
        // After two more seconds the first node is only partly filled, strictly between 0.01 and
        // 0.99.
        Assert.InRange(fill, 0.01f, 0.99f);

        int enemies = EnemyBase.count;
        battle.fastForward.FastForward();
        Assert.Equal(2, battle.WavesSpawned);
        Assert.True(EnemyBase.count > enemies);
        // Fast forward brings out wave 2 at once, adds enemies and fills the first node to 1.
        Assert.Equal(1f, Field<UnityEngine.UI.Image>(nodes[0], "fill").fillAmount);

        // each wave draws on the one pool of its size: the day's pools hold waves of one mob and of two
        var waveGen = Field<WaveGenerator>(stage, "waveGen");
        Assert.All(waveGen.GetWavePool(2, ((StageGenerator)stage).GetWaveCount(2)), wave => Assert.Single(wave));
    }

    [Fact]
    public void TheStagePoolGivesEachDayTheStageThatStartsAtOrBeforeItAndLoops()
    {
        var pool = new GameObject().AddComponent<StagePool>();
        GameObject a = new GameObject(), b = new GameObject(), c = new GameObject();
        StandIn.Set(pool, "stagePool", new System.Collections.Generic.List<StagePoolNode>
            { new StagePoolNode { stageNo = 1, stage = a }, new StagePoolNode { stageNo = 5, stage = b }, new StagePoolNode { stageNo = 10, stage = c } });
        // Nodes start at days 1, 5 and 10. Day 4 gives a, days 5 and 9 give b, and day 30 gives c
        // while no loop is set.
        Assert.Same(a, pool.GetStage(4));
        Assert.Same(b, pool.GetStage(5));
        Assert.Same(b, pool.GetStage(9));
        Assert.Same(c, pool.GetStage(30));
        StandIn.Set(pool, "loopStage", 10);
        Assert.Same(a, pool.GetStage(12));
        // Once loopStage is 10, day 12 maps back to a, while day 20 still gives c.
        Assert.Same(c, pool.GetStage(20));
    }

    // Each mob opens the day it first comes on.
    [Theory]
    [InlineData(EnemyPool.ID.Dino, 1)]
    [InlineData(EnemyPool.ID.Rex, 2)]
    [InlineData(EnemyPool.ID.Caps, 4)]
    [InlineData(EnemyPool.ID.Blob, 6)]
    [InlineData(EnemyPool.ID.Gargoyle, 8)]
    [InlineData(EnemyPool.ID.Shade, 11)]
    public void EnemiesAdvanceAndHitTheBaseWhileManaRegenerates(EnemyPool.ID kind, int day)
    {
        Replay(day);
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        Assert.Equal(kind, enemy.GetComponent<EnemyContent>().id);
        float startX = enemy.transform.position.x;
        // Spending 50 mana first leaves room to see mana go up over the next two seconds.
        Base.UseMana(50);
        float mana = Base.GetMana();
        StandIn.Run(2f, 0.1f);
        Assert.True(enemy.transform.position.x < startX);
        Assert.True(Base.GetMana() > mana);

        // Up to 400 frames (40 s) are stepped until the enemy's first hit takes base health below
        // its total.
        for (int i = 0; i < 400 && Base.GetHealth() == Base.GetTotalHealth(); i++) StandIn.Step(0.1f);
        Assert.True(Base.GetHealth() < Base.GetTotalHealth());
    }

    [Fact]
    public void AKilledEnemyShowsDamageDropsACoinThatPaysGoldAndDespawns()
    {
        Day();
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        StandIn.Run(3f, 0.1f);
        int gold = GameData.resource.data.gold;

        // A hit returns true while the enemy is alive to take it; after its death a further hit
        // returns false.
        Assert.True(enemy.OnProjectileHit(1f));
        Assert.NotNull(enemy.GetHealthBar());
        // A hit equal to the enemy's total health kills it, and exactly one coin drops.
        Assert.True(enemy.OnProjectileHit(enemy.GetTotalHealth()));
        Assert.True(enemy.IsDead());
        var coin = GameObject.FindGameObjectsWithTag("Coin").Single();
        Assert.False(enemy.OnProjectileHit(1f));

        StandIn.Run(1f, 0.1f);
        // One second later the dead enemy is inactive and the kill has been counted.
        Assert.False(enemy.gameObject.activeInHierarchy);
        Assert.Equal(1, GameplayStatistics.mobsKilled);
        int value = Field<int>(coin.GetComponent<Coin>(), "value");
        StandIn.PointerAtWorld(coin.transform.position, true);
        // Six frames with the pointer held over the coin collect it; gold rises by the coin's
        // value.
        StandIn.Run(0.2f);   // frames of a thirtieth of a second, the pointer held over the coin
        Assert.False(coin.activeInHierarchy);
        Assert.True(coin != null);   // not destroyed: back in its pool
        Assert.Equal(gold + value, GameData.resource.data.gold);
    }

    [Fact]
    public void AnEnemyThatSpawnsOnDeathLeavesAnotherInsteadOfItsCoin()
    {
        // Setting spawnChance to 1 on the Blob template makes every Blob death spawn, and day 6's
        // first enemy is a Blob.
        Day(6, () => StandIn.Set(battle.enemies[EnemyPool.ID.Blob].GetComponent<EnemyDeathSpawnState>(), "spawnChance", 1f));
        UntilFirstWave();
        var blob = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        Assert.Equal(EnemyPool.ID.Blob, blob.GetComponent<EnemyContent>().id);
        StandIn.Run(3f, 0.1f);
        // The Dinos are counted before the kill, so the spawned one shows as exactly one more.
        int dinos = GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.GetComponent<EnemyContent>().id == EnemyPool.ID.Dino);
        blob.OnSpellHit(blob.GetTotalHealth());
        Assert.Empty(GameObject.FindGameObjectsWithTag("Coin"));
        Assert.Equal(dinos + 1, GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.GetComponent<EnemyContent>().id == EnemyPool.ID.Dino));
    }
}
