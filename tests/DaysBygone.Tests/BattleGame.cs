using UnityEngine;

// A test in the battle scene that the start builds.
public abstract class BattleGame : Game
{
    protected Battle battle;

    // The scene for a day (day 4 has no cinematic and no boss), loaded after the test's own changes to the save.
    protected Battle Day(int day = 4, System.Action prepare = null)
    {
        battle = new Battle();
        // These values are set before prepare runs, so a test can override them. Replay uses this
        // to raise maxStage.
        GameData.resource.data.stage = day;
        GameData.statistic.data.maxStage = day;
        prepare?.Invoke();
        return battle.Start();
    }

    // A day replayed (after the best day): no cinematic or tutorial. Day 1's mobs are all Dinos.
    protected Battle Replay(int day = 1, System.Action prepare = null) =>
        Day(day, () => { GameData.statistic.data.maxStage = day + 1; prepare?.Invoke(); });

    // What is out in the scene of a kind (projectiles, explosions, hero shots, damage texts).
    protected T[] Out<T>() => battle.root.transform.GetComponentsInChildren<T>();

    // Frames until the day's first wave is out.
    protected void UntilFirstWave()
    {
        // This waits at most 200 steps of 0.1 s, which is 20 s.
        for (int i = 0; i < 200 && EnemyBase.count == 0; i++) StandIn.Step(0.1f);
    }

    // The wizard's part: the day's mobs (and the ones a boss summons) die as they come on screen.
    protected static void KillMobs()
    {
        foreach (var mob in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            var enemy = mob.GetComponent<EnemyBase>();
            // Bosses are skipped. Only mobs with x below 8 are killed, and 1e6 damage is enough
            // for any of them.
            if (!(enemy is BossBase) && !enemy.IsDead() && enemy.transform.position.x < 8f) enemy.OnSpellHit(1e6f);
        }
    }

    // Frames, the mobs dying as they come, until the state is reached.
    protected static void Until(GameStateHandler.State state, int frames = 1500)
    {
        // By default this runs up to 1500 frames of 0.1 s, which is 150 s.
        for (int i = 0; i < frames && !GameStateHandler.IsState(state); i++)
        {
            StandIn.Step(0.1f);
            KillMobs();
        }
    }
}
