// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a JSON file so values outlive a run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        // A key holds one kind of value; getting it as another kind gives the default, as Unity.
        internal sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p.Length > 0
            ? p
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "BusDriving", "playerprefs.json");
        static Store store;

        // Setting it makes the next access read the new file.
        public static string FilePath
        {
            get { return path; }
            set
            {
                path = value;
                store = null;
            }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                {
                    try
                    {
                        store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), Options) : null;
                    }
                    catch (Exception e) when (e is JsonException || e is IOException)
                    {
                        store = null;
                    }
                    store = store ?? new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.Floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(Data.Ints, key, value);
        public static void SetFloat(string key, float value) => Set(Data.Floats, key, value);
        public static void SetString(string key, string value) => Set(Data.Strings, key, value ?? "");

        /// <summary>
        /// Every set writes the whole file at once, while Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set<T>(Dictionary<string, T> kind, string key, T value)
        {
            DeleteKey(key, false);
            kind[key] = value;
            Save();
        }

        public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);
        public static void DeleteKey(string key) => DeleteKey(key, true);

        static void DeleteKey(string key, bool save)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
            if (save)
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }

        public static void Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            File.WriteAllText(path, JsonSerializer.Serialize(Data, Options));
        }
    }
}
