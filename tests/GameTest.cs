using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh engine world with its own persistentDataPath folder.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A fresh folder per test instance, so one test's saves never reach the next one's.
    /// </summary>
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "mma-tests", Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The value each variable had before this test first set it; null where it was unset.
    /// </summary>
    readonly Dictionary<string, string> settings = new Dictionary<string, string>();

    /// <summary>
    /// The engine world is shared by the whole process, so the test assembly also runs its tests
    /// one at a time.
    /// </summary>
    protected GameTest() => EngineDriver.Reset(SaveDir, seed: 7);

    public virtual void Dispose()
    {
        // Setting a variable back to null removes it again.
        foreach (var s in settings) Environment.SetEnvironmentVariable(s.Key, s.Value);
        EngineDriver.Reset();
        // Only an IOException is swallowed; any other failure to delete still fails the test.
        try { Directory.Delete(SaveDir, true); } catch (IOException) { }
    }

    /// <summary>Sets a stand-in's setting (environment variable) for this test; Dispose puts the old value back.</summary>
    protected void Setting(string name, string value)
    {
        // TryAdd keeps the first old value, so setting one name twice still restores the value
        // from before the test.
        settings.TryAdd(name, Environment.GetEnvironmentVariable(name));
        Environment.SetEnvironmentVariable(name, value);
    }

    /// <summary>Restarts the app on the same save folder.</summary>
    protected void Restart() => EngineDriver.Reset(SaveDir, seed: 7);

    /// <summary>A script on its own object, added as a scene load adds it: fields set first, then Awake.</summary>
    protected static T Spawn<T>(Action<T> setup = null, string name = null) where T : Component
    {
        T c = null;
        EngineDriver.Build(() =>
        {
            c = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
            setup?.Invoke(c);
        });
        return c;
    }

    protected static Text NewText(string name = "Text") => new GameObject(name).AddComponent<Text>();
    protected static GameObject NewObject(string name = "Object") => new GameObject(name);

    /// <summary>
    /// Fails on any script exception the engine recorded since the last Reset.
    /// </summary>
    protected static void NoScriptErrors() => Assert.Empty(EngineDriver.Exceptions);
}
