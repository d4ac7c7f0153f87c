using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, with a fresh save folder, and carries out typed commands.</summary>
public static class Play
{
    public static string Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA", dir);
        Restart();
        return dir;
    }

    /// <summary>Quits and starts the game again on the same save folder.</summary>
    public static void Restart()
    {
        PlayerPrefs.Save();
        Scenes.Register();
        Scenes.Start();
    }

    public static string Do(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output += Program.Run(line);
        return output;
    }
}
