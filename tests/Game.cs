using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as Main does, on a fresh run (its own PlayerPrefs file unless one is given),
// and plays a player's commands.
public static class Game
{
    public static StringWriter Output;

    public static string Start(string playerPrefsFile = null)
    {
        Host.Reset();
        foreach (Type t in typeof(Config).Assembly.GetTypes())
            if (t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                t.BaseType.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        UISoundManager.Instance = null;
        Admob.AdmobManager.Instance = null;
        Output = new StringWriter();
        Console.SetOut(Output);
        string file = playerPrefsFile ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        Program.Start(file);
        return file;
    }

    public static string Do(params string[] lines)
    {
        int from = Output.GetStringBuilder().Length;
        foreach (string line in lines) Commands.Run(line, Output);
        return Output.ToString().Substring(from);
    }

    // Plays frames until the condition holds; false if it did not within that many game seconds.
    public static bool WaitUntil(Func<bool> condition, float seconds = 120)
    {
        for (float t = 0; t < seconds; t += Commands.FrameTime)
        {
            if (condition()) return true;
            Host.Frame(Commands.FrameTime);
        }
        return condition();
    }

    public static GameObject Obj(string name, int index = 0) { return Host.Find(name, index); }
    public static T Get<T>(string name, int index = 0) { return Host.Find(name, index).GetComponent<T>(); }
}
