using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene, with its own save folder.
public abstract class Game : IDisposable
{
    /// <summary>
    /// A GUID folder per test, so saves from one test never reach another.
    /// </summary>
    protected readonly string folder = NewFolder();

    protected Game()
    {
        StandIn.Clear();
        // Point the save path at the test's folder before anything is saved.
        Application.persistentDataPath = folder;
        GameData.profile.data = new ProfileData();   // as a new run starts (its Reset keeps purchases)
    }

    protected static string NewFolder() => Path.Combine(Path.GetTempPath(), "DaysBygoneTests", Guid.NewGuid().ToString("N"));

    public virtual void Dispose() => StandIn.Clear();

    // A component on a new object, its inspector fields set before it wakes.
    protected static T Make<T>(params (string field, object value)[] fields) where T : Component => Build<T>(false, fields);

    // The same, its other references set as a scene sets them (blank objects of their kind).
    protected static T Wired<T>(params (string field, object value)[] fields) where T : Component => Build<T>(true, fields);

    static T Build<T>(bool wired, (string field, object value)[] fields) where T : Component
    {
        var go = StandIn.Build(typeof(T).Name, typeof(T));
        var component = go.GetComponent<T>();
        foreach (var (field, value) in fields) StandIn.Set(component, field, value);
        if (wired) new Wire().Fill(component);
        // Activated only after the fields are set, so its wake-up sees them.
        go.SetActive(true);
        return component;
    }

    // A field the scene set or the game keeps, read for a check.
    protected static T Field<T>(object target, string name) => (T)StandIn.Get(target, name);

    protected static T Add<T>(GameObject go = null) where T : Component => (go ?? new GameObject()).AddComponent<T>();
}
