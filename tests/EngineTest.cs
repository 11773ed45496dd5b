/*
 * Base for the test classes: the constructor clears the engine's static scene and points
 * PlayerPrefs at a new temp file, which Dispose deletes; because both are static, the assembly
 * attribute runs tests one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins on an empty scene with its own PlayerPrefs file.</summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static GameObject Make(string name, params Type[] scripts) => Scene20.Make(name, scripts);

    protected static GameObject Player()
    {
        var player = Make("Player");
        player.tag = "Player";
        return player;
    }
}
