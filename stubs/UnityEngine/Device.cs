// Stand-in for the Unity engine (UnityEngine): time, input, screen, platform, logging, saved
// preferences, resources and random numbers, as the game reads them on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        // Unity takes 0 to 100 and refuses any other value with an error.
        public static float timeScale
        {
            get { return scale; }
            set { if (value < 0 || value > 100) Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); else scale = value; }
        }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        // Set by the host; (0, 0, -1) is a phone lying at rest.
        public static Vector3 acceleration = new Vector3(0, 0, -1);
        public static bool GetKeyDown(KeyCode key) { return Host.IsDown(key); }
    }

    public enum KeyCode { Space = 32, Escape = 27 }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        // The stand-in plays the phone.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        public static void LoadLevel(string name) { Host.RequestLoad(name); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Host.Prefab(path); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        // Where the preferences are kept; setting it reads that file. Unset, they live in memory.
        public static string FilePath
        {
            set
            {
                file = value;
                values = file != null && File.Exists(file)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                    : new Dictionary<string, string>();
            }
        }

        static Dictionary<string, string> Values { get { return values ?? (values = new Dictionary<string, string>()); } }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }
        public static void SetInt(string key, int value) { Set(key, "i:" + value); }
        public static void SetString(string key, string value) { Set(key, "s:" + value); }

        static void Set(string key, string value)
        {
            Values[key] = value;
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Tan(float f) { return (float)Math.Tan(f); }
        public static float Atan(float f) { return (float)Math.Atan(f); }
    }

    public enum TextAnchor { UpperCenter = 1, LowerCenter = 7 }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
