// Engine stand-in (not the engine): time, input, saved values, the application and the device, as
// the game's scripts call them. What a script asks of the device is counted and logged.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => Host.FrameTime;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

    /// <summary>The host sets what is held, pressed this frame or released this frame.</summary>
    public static class Input
    {
        public static int touchCount { get; set; }
        public static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // "UpArrow" is the key the engine names "up".
        static string Name(KeyCode key) => key.ToString().Replace("Arrow", "").ToLowerInvariant();

        public static bool GetKey(KeyCode key) => held.Contains(Name(key));
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(Name(key));
        public static bool GetButton(string name) => held.Contains(name);
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static bool GetButtonUp(string name) => up.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;

        internal static void Clear()
        {
            touchCount = 0;
            held.Clear(); down.Clear(); up.Clear(); axes.Clear();
        }
    }

    /// <summary>Saved values, kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        public static int quitCount { get; internal set; }

        /// <summary>
        /// Unity closes the player here, while this only counts the call and logs it.
        /// </summary>
        public static void Quit()
        {
            quitCount++;
            Debug.Log("Application.Quit");
        }
    }

    public static class Debug
    {
        public static readonly List<string> logs = new List<string>();

        public static void Log(object message)
        {
            logs.Add("" + message);
            System.Console.WriteLine("  [log] " + message);
        }
    }

    public static class Handheld
    {
        public static int vibrations { get; internal set; }

        public static void Vibrate()
        {
            vibrations++;
            Debug.Log("Handheld.Vibrate");
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// The body is empty: Unity stops the two colliders from colliding, but here nothing
        /// changes.
        /// </summary>
        public static void IgnoreCollision(Collider a, Collider b) { }
    }
}
