// The start: does the Unity player's part for the game headless. It builds the battle scene, holds the
// pointer over the field until the day is won or lost (or the time limit passes), prints what happened,
// and quits, which saves. Usage: DaysBygone <save folder> [time limit in seconds]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : "save";
        float limit = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 300f;
        var battle = new Battle().Start();
        int killedBefore = GameData.statistic.data.mobsKilled + GameData.statistic.data.bossesKilled;
        var result = battle.PlayDay(limit);
        int killed = GameData.statistic.data.mobsKilled + GameData.statistic.data.bossesKilled - killedBefore
            + GameplayStatistics.mobsKilled + GameplayStatistics.bossesKilled;
        Console.WriteLine($"Day {StageManager.GetStageNo()}: {result}");
        Console.WriteLine($"Waves spawned: {battle.WavesSpawned}, enemies killed: {killed}");
        Console.WriteLine($"Gold: {GameData.resource.data.gold}, base health: {Base.GetHealth()}/{Base.GetTotalHealth()}");
        StandIn.Quit();
        return 0;
    }
}
