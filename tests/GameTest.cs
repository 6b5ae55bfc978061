using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh (no prefs file) and drives it with the host's commands.</summary>
public abstract class GameTest
{
    protected GameTest() => Program.Start(null);

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    /// <summary>What the game printed while the commands ran.</summary>
    protected static string Log(params string[] commands)
    {
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { Do(commands); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    protected static GameObject O(string name) => Engine.Objects.OrderBy(g => !g.activeInHierarchy).First(g => g.name == name);
    protected static bool Shown(string name) => O(name).activeInHierarchy;
    protected static string Text(string name) => O(name).GetComponent<Text>().text;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static Rigidbody Body(string name) => O(name).GetComponent<Rigidbody>();

    /// <summary>Loads a level as the bus selection does, with that level and bus saved.</summary>
    protected static void Level(int level = 1, int bus = 1)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("SelectedBus", bus);
        Do("load Level" + level);
    }
}
