// The start: does the Unity player's part for the game headless. Usage: DaysBygone <save folder>
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Application.persistentDataPath = args.Length > 0 ? args[0] : "save";
        Content.BootGame();
        StandIn.Step();
        Console.WriteLine($"Day {GameData.resource.data.stage}, gold {GameData.resource.data.gold}");
        StandIn.Quit();
        return 0;
    }
}
