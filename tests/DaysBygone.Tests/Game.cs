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
        GameData.profile.data = new ProfileData();   // as a new run starts (its Reset keeps purchases)
    }

    protected static string NewFolder() => Path.Combine(Path.GetTempPath(), "DaysBygoneTests", Guid.NewGuid().ToString("N"));

    public virtual void Dispose() => StandIn.Clear();

    // A component on a new object, its inspector fields set before it wakes.
    protected static T Make<T>(params (string field, object value)[] fields) where T : Component
    {
        var go = StandIn.Build(typeof(T).Name, typeof(T));
        var component = go.GetComponent<T>();
        foreach (var (field, value) in fields) StandIn.Set(component, field, value);
        go.SetActive(true);
        return component;
    }

    protected static T Add<T>(GameObject go = null) where T : Component => (go ?? new GameObject()).AddComponent<T>();
}
