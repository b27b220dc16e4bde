// Stand-in for the Unity engine's services: clock, screen, input, saved prefs, gravity, scene
// loading, resources, logging and immediate-mode buttons, all held in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        // The device's tilt, set by the host.
        public static Vector3 acceleration = new Vector3(0, 0, -1);

        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    // The simulated clock, one fixed step a frame.
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time => Host.frame * deltaTime;
        public static float realtimeSinceStartup => time;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static void DeleteAll() => ints.Clear();
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Application
    {
        internal static string levelToLoad;

        // The last level asked for, once the scene that asked has ended; the host builds it.
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) => levelToLoad = name;
    }

    public static class Resources
    {
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")) ? new AudioClip { name = path } : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.buttons.Add((position, text, style));
            if (Host.click is Vector3 p && p.x >= position.x && p.x < position.x + position.width && p.y >= position.y && p.y < position.y + position.height)
            {
                Host.click = null;
                return true;
            }
            return false;
        }
    }
}
