// A plain stand-in for the Unity engine (not Unity's code): time, input, saved settings, scenes and logs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's length, set by the host.</summary>
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { C, X, Z }

    /// <summary>Set by the host; a "down" lasts one frame, an axis holds until it is set again.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseDown;
        public static Vector3 mousePosition;

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetButtonDown(string name) => buttons.Contains(name);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void PressButton(string name) => buttons.Add(name);
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void Click(Vector3 position)
        {
            mousePosition = position;
            mouseDown = true;
        }

        internal static void EndFrame()
        {
            buttons.Clear();
            keys.Clear();
            mouseDown = false;
        }

        internal static void Reset()
        {
            EndFrame();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
    }

    /// <summary>Kept in the file that the host names, so that values last from one run to the next.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string path;

        /// <summary>The host names the file; what it holds is read now.</summary>
        public static void Open(string file)
        {
            path = file;
            values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                : new Dictionary<string, JsonElement>();
        }

        // Each value is kept with its kind: {"int": 3}, {"float": 1.5} or {"string": "..."}.
        static void Set(string key, string kind, object value) =>
            values[key] = JsonSerializer.SerializeToElement(new Dictionary<string, object> { [kind] = value });

        static bool TryGet(string key, string kind, out JsonElement v)
        {
            v = default;
            return values.TryGetValue(key, out JsonElement e) && e.TryGetProperty(kind, out v);
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, "int", value);
        public static void SetFloat(string key, float value) => Set(key, "float", value);
        public static void SetString(string key, string value) => Set(key, "string", value);
        public static int GetInt(string key, int defaultValue = 0) => TryGet(key, "int", out JsonElement v) ? v.GetInt32() : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => TryGet(key, "float", out JsonElement v) ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") => TryGet(key, "string", out JsonElement v) ? v.GetString() : defaultValue;

        public static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        /// <summary>Every key with its value, by key.</summary>
        public static IEnumerable<KeyValuePair<string, string>> Entries() =>
            values.OrderBy(e => e.Key, StringComparer.Ordinal)
                .Select(e => new KeyValuePair<string, string>(e.Key, e.Value.EnumerateObject().First().Value.ToString()));
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool quitRequested { get; internal set; }
        /// <summary>Ends the host's run.</summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host replaces the whole scene by the named one after the frame.</summary>
        public static void LoadScene(string sceneName) => World.pendingScene = sceneName;
    }
}
