using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, with a fresh save folder, and carries out typed commands.</summary>
public static class Play
{
    public static string Fresh()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        PlayerPrefs.Save();
        Environment.SetEnvironmentVariable("GAME_DATA", dir);
        PlayerPrefs.Reload();
        Restart();
        return dir;
    }

    // A new process starts the game's static state afresh; the tests run in one process, so they put it back.
    static List<(FieldInfo field, object value)> statics;
    static object Copy(object v)
    {
        if (v is Array a) return a.Clone();
        Type t = v?.GetType();
        bool collection = t != null && t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(Dictionary<,>));
        return collection ? Activator.CreateInstance(t, v) : v;
    }

    /// <summary>A start with a saved user, which stays in the menu (without one, the tutorial run is forced).</summary>
    public static string Menu()
    {
        string dir = Fresh();
        Do("wait 7");
        loadscence.mSaveUser(true);
        Restart();
        Do("wait 7");
        return dir;
    }

    /// <summary>Quits and starts the game again on the same save folder (opened by a link, if one is given).</summary>
    public static void Restart(string link = null)
    {
        PlayerPrefs.Save();
        statics ??= typeof(Uimanager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral).Select(f => (f, Copy(f.GetValue(null)))).ToList();
        foreach (var (field, value) in statics)
        {
            if (!field.IsInitOnly) field.SetValue(null, Copy(value));
            else if (field.GetValue(null) is Array array) Array.Copy((Array)value, array, array.Length);
            else if (field.GetValue(null) is IList list && value is IList kept) { list.Clear(); foreach (object e in kept) list.Add(e); }
        }
        Scenes.Register();
        Scenes.Start(link);
    }

    public static string Do(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output += Program.Run(line);
        return output;
    }
}
