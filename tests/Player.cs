using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as play/ joins it, on PlayerPrefs kept in memory that start empty.</summary>
static class Player
{
    /// <summary>Starts the game on the given saved ints and returns what the start printed.</summary>
    public static string Start(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        return Printed(Game.Start);
    }

    /// <summary>Starts the game again on what is saved, as a second run of play/ would.</summary>
    public static void Restart() => Printed(Game.Start);

    /// <summary>Types the command lines and returns what they printed.</summary>
    public static string Type(params string[] lines) => Printed(() => Array.ForEach(lines, Commands.Run));

    public static string Printed(Action action)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>The tags of the clones standing at the point, oldest first.</summary>
    public static string[] ClonesAt(Transform point) => Engine.Active()
        .Where(o => o.name.EndsWith("(Clone)") && o.transform.position == point.position).Select(o => o.tag).ToArray();
}
