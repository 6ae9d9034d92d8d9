// Stand-in for the Unity engine, not the engine itself: its clock, log, PlayerPrefs, application and
// level loading, input (what the host says the player does), remote settings (the service is absent),
// file reads through WWW, coroutine waits and inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale = 1;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            unscaledTime += seconds;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
            timeScale = 1;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    /// <summary>Kept in a file in the world's data folder: a launch in the same folder reads them back.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string path { get { return Path.Combine(World.folder, "PlayerPrefs.txt"); } }

        // One line a key: the value's type (i, f or s), the key and the value, split by tabs.
        internal static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
                lines.Add((pair.Value is int ? "i" : pair.Value is float ? "f" : "s") + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(path, lines);
        }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { '\t' }, 3);
                values[parts[1]] = parts[0] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
    }

    public enum SystemLanguage { English, French, Russian, Unknown }

    public class AsyncOperation
    {
        internal string level;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        internal static int level;

        public static string persistentDataPath { get { return Path.Combine(World.folder, "persistent"); } }
        public static string streamingAssetsPath { get { return Path.Combine(World.folder, "StreamingAssets"); } }
        public static bool isMobilePlatform { get { return false; } }

        public static string version
        {
            // This stub reports the assembly version as major.minor.build, unlike Unity, which
            // gives the bundle version set in the player settings.
            get { return (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Version.ToString(3); }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // The machine's culture, e.g. "English (United States)" gives English.
                SystemLanguage language;
                return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
            }
        }

        public static int loadedLevel { get { return level; } }

        public static void OpenURL(string url)
        {
            // This stub opens nothing: it keeps the address on World and logs it, unlike Unity,
            // which hands the address to the system to open.
            World.openedURL = url;
            Debug.Log("Open URL: " + url);
        }

        public static void LoadLevel(string name)
        {
            World.Load(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            World.pendingLoad = new AsyncOperation { level = name };
            return World.pendingLoad;
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            return LoadLevelAsync(index.ToString());
        }
    }

    /// <summary>The remote-config service is absent: every key answers its default.</summary>
    public static class RemoteSettings
    {
        public static float GetFloat(string key, float defaultValue) { return defaultValue; }
    }

    public enum TouchPhase { Began, Ended }

    public enum KeyCode { None, Y }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Reads what the host put in World.touches and World.keysDown for this frame.</summary>
    public static class Input
    {
        public static Touch[] touches { get { return World.touches; } }
        public static int touchCount { get { return World.touches.Length; } }
        public static Touch GetTouch(int index) { return World.touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return World.keysDown.Contains(key); }
    }

    /// <summary>Reads the file that a file:/// address or a path names, at once.</summary>
    public class WWW
    {
        public readonly string text;
        public bool isDone { get { return true; } }

        public WWW(string url)
        {
            // This stub reads a local file before the constructor returns, so isDone is at once
            // true; an http address is taken as a file path and throws, unlike Unity's WWW, which
            // downloads it over the network.
            text = File.ReadAllText(url.StartsWith("file://") ? url.Substring("file://".Length) : url);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
