// Stands in for Unity 4's PlayerPrefs: a real store of ints, floats and strings kept in a JSON file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// The store is a JSON file under the user's local application data. Unity keeps
        /// PlayerPrefs elsewhere, such as the registry on Windows and a plist file on macOS.
        /// </summary>
        private static readonly string s_filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            "UnityEngineStandIn", "PlayerPrefs.json");
        // key -> [type ("int", "float", "string"), value in invariant text]
        private static Dictionary<string, string[]> s_store;

        private static Dictionary<string, string[]> Store
        {
            get
            {
                if (s_store == null)
                {
                    s_store = File.Exists(s_filePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(s_filePath))
                        : new Dictionary<string, string[]>();
                }
                return s_store;
            }
        }

        private static string Get(string key, string type)
        {
            string[] entry;
            return Store.TryGetValue(key, out entry) && entry[0] == type ? entry[1] : null;
        }

        private static void Set(string key, string type, string value)
        {
            Store[key] = new[] { type, value };
            // Each Set writes the whole file at once. Unity instead keeps changes in memory and
            // writes them to disk only on Save or when the application quits.
            Save();
        }

        public static bool HasKey(string key) { return Store.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Store.Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Store.Clear();
            Save();
        }

        public static void Save()
        {
            string dir = Path.GetDirectoryName(s_filePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(s_filePath, JsonSerializer.Serialize(Store));
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "int");
            return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "float");
            return v != null ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, "string") ?? defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value); }
    }
}
