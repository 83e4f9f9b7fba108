using System;
using System.IO;
using Gameplay;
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

    // A saved game, set up by the test and continued from the menu in a new run, with the test
    // panel's fixed dice on. Pawns start in their start spaces. Returns the PlayerPrefs file.
    public static string Continue(StartSpaceStatus[] seats, StartSpace turn, int dice, int pawns, Action<GameSaveData> setUp = null)
    {
        string prefs = Start();
        GameSaveData save = SaveGameManager.Instance.gameSaveData;
        save.startSpaceStatus = seats;
        save.currentTurnStartSpace = (int)turn;
        save.NumberOfDice = dice;
        save.NumberOfPawn = pawns;
        foreach (var side in save.pawnCurrentStep)
            for (int i = 0; i < side.Count; i++) side[i] = -1;
        if (setUp != null) setUp(save);
        SaveGameManager.Instance.WriteGameData();
        Start(prefs);
        Do("click Continue", "click Fake");
        return prefs;
    }

    public static PawnController Pawn(StartSpace side, int index) { return PlayerManager.Instance.playerControllers[(int)side].pawnControllers[index]; }

    public static bool WaitTurn(StartSpace side)
    {
        return WaitUntil(() => PlayerManager.Instance.indexCurrentPlayerStartSpace == (int)side && DiccingButtonController.Instance.active && !DiceManager.Instance.dicesAreDiccing);
    }

    // The player shakes the phone with the test panel's dice set to these faces, and the result is
    // worked out (a roll takes about seven game seconds; a turn that passes leaves no mark).
    public static void Roll(int face1, int face2 = 1)
    {
        Do("slide Slider1 " + face1, "slide Slider2 " + face2);
        float end = Time.time + 8;
        Do("shake");
        WaitUntil(() => DiceManager.Instance.dicesMovedToCenter || Time.time > end);
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).sqrMagnitude < 1e-6f, "expected " + expected + ", was " + actual);
    }

    public static GameObject Obj(string name, int index = 0) { return Host.Find(name, index); }
    public static T Get<T>(string name, int index = 0) { return Host.Find(name, index).GetComponent<T>(); }
}
