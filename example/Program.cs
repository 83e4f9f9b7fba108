using System;
using UnityEngine;

// The start: registers the scenes and prefabs, loads the main menu and plays the commands read on
// standard input until it ends.
public static class Program
{
    public static void Start(string playerPrefsFile)
    {
        PlayerPrefs.FilePath = playerPrefsFile;
        Scenes.Register();
        Host.LoadScene("MainMenu");
        Host.Frame(Commands.FrameTime);
    }

    public static void Main()
    {
        Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.json");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Commands.Run(line, Console.Out);
        }
    }
}
