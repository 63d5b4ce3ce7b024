// Stands in for UnityEngine.PlayerPrefs: typed keys kept in prefs.json in EngineLoop.DataFolder, loaded lazily, written after each frame that changed them, on Save and at exit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only int and string entries are kept. Unlike Unity's PlayerPrefs, this stub has no float
    /// keys, so a float entry in prefs.json is never read back.
    /// </summary>
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new();
            public Dictionary<string, string> strings { get; set; } = new();
        }

        static readonly JsonSerializerOptions opts = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static Store store;
        static bool dirty, hooked;
        static string FilePath => Path.Combine(EngineLoop.DataFolder, "prefs.json");

        static Store S
        {
            get
            {
                if (store != null) return store;
                if (!hooked) { hooked = true; AppDomain.CurrentDomain.ProcessExit += (_, _) => Flush(); }
                try { store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), opts) : null; }
                catch (Exception e) { Debug.LogError("PlayerPrefs: unreadable " + FilePath + ": " + e.Message); }
                return store ??= new Store();
            }
        }

        internal static void Reset() { store = null; dirty = false; }
        internal static void Flush() { if (dirty) Save(); }

        public static void Save()
        {
            if (store == null) return;
            Directory.CreateDirectory(EngineLoop.DataFolder);
            var tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(store, opts));
            File.Move(tmp, FilePath, true);
            dirty = false;
        }

        static void Set<T>(Dictionary<string, T> d, string key, T value)
        {
            DeleteKey(key);
            d[key] = value;
            dirty = true;
        }

        public static void SetInt(string key, int value) => Set(S.ints, key, value);
        public static void SetString(string key, string value) => Set(S.strings, key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.strings.ContainsKey(key);
        public static void DeleteKey(string key) => dirty |= S.ints.Remove(key) | S.strings.Remove(key);
        public static void DeleteAll() { store = new Store(); dirty = true; }
    }
}
