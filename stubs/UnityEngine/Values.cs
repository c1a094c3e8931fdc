// Stand-in for the game engine's value types and services (no part of the game): colours, sprites,
// the clock, random numbers and the saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue => new Color(0, 0, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
    }

    /// <summary>A blank placeholder image that carries only its name.</summary>
    public class Sprite : Object {
    }

    public static class Time {
        /// <summary>Seconds since the scene began; each frame adds a quarter.</summary>
        public static float time { get; internal set; }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Preferences kept in a file, so that they survive a restart.</summary>
    public static class PlayerPrefs {
        class Store {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityEngineStandIn", "PlayerPrefs.json");
        static Store store;

        /// <summary>The file; setting it reads the preferences from it anew, as a new process would.</summary>
        public static string path {
            get => file;
            set {
                file = value;
                store = null;
            }
        }

        static Store data => store ??= File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();

        static void Save() {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(data));
        }

        public static bool HasKey(string key) => data.ints.ContainsKey(key) || data.strings.ContainsKey(key);
        public static int GetInt(string key) => data.ints.TryGetValue(key, out int value) ? value : 0;
        public static string GetString(string key) => data.strings.TryGetValue(key, out string value) ? value : "";

        public static void SetInt(string key, int value) {
            data.strings.Remove(key);
            data.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value) {
            data.ints.Remove(key);
            data.strings[key] = value;
            Save();
        }

        public static void DeleteAll() {
            store = new Store();
            Save();
        }
    }
}
