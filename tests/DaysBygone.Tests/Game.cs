using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene, with its own save folder.
public abstract class Game : IDisposable
{
    protected readonly string folder = NewFolder();

    protected Game()
    {
        StandIn.Clear();
        Application.persistentDataPath = folder;
    }

    protected static string NewFolder() => Path.Combine(Path.GetTempPath(), "DaysBygoneTests", Guid.NewGuid().ToString("N"));

    public virtual void Dispose() => StandIn.Clear();
}
