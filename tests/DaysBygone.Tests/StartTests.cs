using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// S1: the start plays the saved day, prints it and saves on quit; the next start goes on from there.
public class StartTests : Game
{
    // One run of the start, as a new process would have it: an empty scene, the output read.
    static string Start(params string[] args)
    {
        StandIn.Clear();
        // The console is put back in finally, so a failing assertion does not leave the output
        // captured for later tests.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Assert.Equal(0, Program.Main(args)); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void TheStartPlaysTheSavedDayAndTheNextStartGoesOnFromIt()
    {
        Assert.Contains("Day 1: Victory", Start(folder));
        // The same folder is used, so the second start plays day 2.
        Assert.Contains("Day 2: ", Start(folder));
    }

    [Fact]
    public void ADayCutShortDuringTheFirstCinematicSpawnsNoWaveAndStillSaves()
    {
        // The second argument cuts the day short, here during the first cinematic.
        var output = Start(folder, "1");
        Assert.Contains("Day 1: Time limit", output);
        Assert.Contains("Waves spawned: 0", output);
        Assert.NotEmpty(Directory.GetFiles(folder));
        // Every saved file has content, so the save completed even though the day ended early.
        Assert.All(Directory.GetFiles(folder), file => Assert.True(new FileInfo(file).Length > 0));
    }
}
