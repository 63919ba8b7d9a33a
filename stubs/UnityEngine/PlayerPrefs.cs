// Stand-in for Unity's PlayerPrefs: kept in memory, loaded from and saved to PlayerPrefs.json (JSON) under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine {
    public static class PlayerPrefs {
        static Dictionary<string, object> prefs;   // null until first use

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Prefs {
            get {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
                        prefs[p.Name] = p.Value.Type == JTokenType.Integer ? (int)p.Value
                            : p.Value.Type == JTokenType.Float ? (float)p.Value : (object)(string)p.Value;
                return prefs;
            }
        }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static string GetString(string key) => Prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteKey(string key) => Prefs.Remove(key);
        public static void DeleteAll() => Prefs.Clear();

        // Writes the file (only when the prefs were used this run).
        public static void Save() {
            if (prefs == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(prefs, Formatting.Indented));
        }

        internal static void Reset() => prefs = null;
    }
}
