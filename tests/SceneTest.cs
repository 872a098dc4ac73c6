/*
 * Gives every scene test the same start: the constructor empties static game state, including a
 * private achievements dictionary reached by reflection. It then captures console output, builds
 * the scene and plays until idle. Because this state is static, parallel runs are disabled.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene afresh, with a fresh saved game, and plays it as the example does.
public class SceneTest
{
    protected StringWriter output = new StringWriter();
    protected Transform dropsy;

    public SceneTest()
    {
        Engine.Reset();
        GameState.Flags.Clear();
        GameState.Numbers.Clear();
        Inventory.Contents.Clear();
        Strings.ChurchFloorCassette = null;
        ((Dictionary<string, bool>)typeof(Achievements).GetField("dict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // Console text goes into output, so tests can read it back.
        System.Console.SetOut(output);
        Program.BuildScene();
        Program.PlayUntilIdle();
        dropsy = Player.Dropsy.transform;
    }

    protected T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected void Use(string name, string action)
    {
        Get<Clickable>(name).Use(action);
        Program.PlayUntilIdle();
    }

    protected void Play(float seconds)
    {
        // The loop ends only once Engine.Frame advances Time.time past the target.
        for (float end = Time.time + seconds; Time.time < end; ) { Engine.Frame(); }
    }
}
