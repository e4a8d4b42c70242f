// Stand-in for UnityEngine.PlayerPrefs (the engine is not here): typed keys persisted to <Application.persistentDataPath>/PlayerPrefs.json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Values live in one JSON file under Application.persistentDataPath and are reloaded whenever
    /// that path changes, instead of the platform store Unity uses, such as the registry on
    /// Windows.
    /// </summary>
    public static class PlayerPrefs
    {
        // the file's shape: one map per value type, as Unity keeps the type of each key
        private class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static readonly object sync = new object();
        private static Store store;
        private static string loadedFrom;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        // (re)loads when persistentDataPath changed
        private static Store Current
        {
            get
            {
                string path = FilePath;
                if (store == null || loadedFrom != path)
                {
                    store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
                    loadedFrom = path;
                }
                return store;
            }
        }

        private static void Set<T>(Func<Store, Dictionary<string, T>> map, string key, T value)
        {
            lock (sync)
            {
                Store s = Current;
                s.Ints.Remove(key);
                s.Floats.Remove(key);
                s.Strings.Remove(key);
                map(s)[key] = value;
                // Every Set writes the whole file at once, so Save only repeats the write, while
                // Unity holds changes in memory until Save is called or the application quits.
                Write();
            }
        }

        private static T Get<T>(Func<Store, Dictionary<string, T>> map, string key, T defaultValue)
        {
            lock (sync)
            {
                return map(Current).TryGetValue(key, out T value) ? value : defaultValue;
            }
        }

        private static void Write()
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(Current, Formatting.Indented));
        }

        public static void SetInt(string key, int value)
        {
            Set(s => s.Ints, key, value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Get(s => s.Ints, key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            Set(s => s.Floats, key, value);
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Get(s => s.Floats, key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            Set(s => s.Strings, key, value ?? "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(s => s.Strings, key, defaultValue);
        }

        public static bool HasKey(string key)
        {
            lock (sync)
            {
                Store s = Current;
                return s.Ints.ContainsKey(key) || s.Floats.ContainsKey(key) || s.Strings.ContainsKey(key);
            }
        }

        public static void Save()
        {
            lock (sync)
            {
                Write();
            }
        }
    }
}
