// Stand-in for the rest of UnityEngine that src uses: Resources (blank placeholders), PlayerPrefs (a file), Application,
// Screen, Debug, assets (Sprite, AudioClip), audio/animation state, coroutine yields, Android and platform leftovers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static string root;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        // Folder of placeholder files for LoadAll: env UNITY_RESOURCES, else "Resources" beside GameClient.sln.
        public static string RootPath { get { return root ?? (root = FindRoot()); } }

        static string FindRoot()
        {
            string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
            if (!string.IsNullOrEmpty(env)) return env;
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "GameClient.sln"))) return Path.Combine(d.FullName, "Resources");
            return "Resources";
        }

        public static Object Load(string path) { return Load<GameObject>(path); }

        // A blank prefab (not in the scene) / Sprite / AudioClip named after the last part of the path, one per path;
        // a prefab gets the states that Resources/PATH.prefab.txt ships (see PrefabStates).
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            // Unlike Unity, whose Load gives null when no asset exists at the path, this stub
            // makes a blank object for any path and caches it under type and path, so later loads
            // of the same pair return that same instance.
            if (!cache.TryGetValue(key, out Object o))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                o = typeof(T) == typeof(GameObject) ? new GameObject(name, false) { placeholder = true, asset = true }
                    : (Object)Activator.CreateInstance(typeof(T), true);
                o.name = name;
                cache[key] = o;
                if (o is GameObject prefab) PrefabStates.ApplyPrefab(prefab, path);
            }
            return o as T;
        }

        // One asset per placeholder file under RootPath/path.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            path = path.TrimEnd('/');
            string dir = Path.Combine(RootPath, path);
            if (!Directory.Exists(dir)) return new T[0];
            var files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            return Array.ConvertAll(files, f => Load<T>(path + "/" + Path.GetFileName(f)));
        }

        internal static void Clear()
        {
            foreach (var o in cache.Values) if (o is GameObject g) Engine.Kill(g); else o.destroyed = true;
            cache.Clear();
        }
    }

    // Kept in a JSON file (env UNITY_PLAYERPREFS, default PlayerPrefs.txt), loaded lazily, written on Save and each Set.
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> data;
        static readonly object fileLock = new object();

        public static string FilePath
        {
            get { return path ?? (path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"); }
            set { path = value; data = null; }
        }
        static Dictionary<string, string> Data
        {
            get
            {
                return data ?? (data = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>());
            }
        }
        static string Get(string key, string kind) { return Data.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(2) : null; }
        /// <summary>
        /// Each Set writes the whole file at once, where Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set(string key, string kind, string value) { Data[key] = kind + value; Save(); }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, "f:");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }
        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, "i:");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s:", value); }
        public static void Save()
        {
            string json = JsonSerializer.Serialize(Data);
            lock (fileLock) File.WriteAllText(FilePath, json);
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>
        /// Fixed at WindowsPlayer in this stub whatever the machine, while Unity reports the
        /// platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool runInBackground { get; set; }
        // Set by Quit(); the player ends when it sees it.
        public static bool QuitRequested { get; set; }
        public static void Quit() { QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 1334 by 750 here, whereas Unity reports the current screen
        /// or window size.
        /// </summary>
        public static int width { get { return 1334; } }
        public static int height { get { return 750; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing in this stub; Unity vibrates the device on handheld platforms.
        /// </summary>
        public static void Vibrate() { }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
        public void Stop() { isPlaying = false; paused = false; }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Plays nothing and always returns true here, while Unity starts the default clip.
        /// </summary>
        public bool Play() { return true; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal float wait;
        internal int frame;
        internal bool done;
    }

    // Android bridge: the desktop platform never reaches it.
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { throw new NotSupportedException("AndroidJavaObject"); }
        public T Call<T>(string methodName, params object[] args) { throw new NotSupportedException("AndroidJavaObject"); }
        public T GetStatic<T>(string fieldName) { throw new NotSupportedException("AndroidJavaObject"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
