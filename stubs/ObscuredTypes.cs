// Stand-in for the Anti-Cheat Toolkit's obscured types and prefs: the values are kept plain, with no
// encryption or obscuring. It is not the toolkit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private int value;

        public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };

        public static implicit operator int(ObscuredInt obscured) => obscured.value;

        public static ObscuredInt operator ++(ObscuredInt obscured) => obscured.value + 1;

        public override string ToString() => value.ToString();
    }

    public struct ObscuredDouble
    {
        private double value;

        public static implicit operator ObscuredDouble(double value) => new ObscuredDouble { value = value };

        public static implicit operator double(ObscuredDouble obscured) => obscured.value;

        public override string ToString() => value.ToString();
    }

    public struct ObscuredString
    {
        private string value;

        public static implicit operator ObscuredString(string value) => new ObscuredString { value = value };

        public static implicit operator string(ObscuredString obscured) => obscured.value;

        public override string ToString() => value;
    }

    /// <summary>
    /// Keeps the prefs in a text file, a "key\tvalue" line each: the file named by the environment
    /// variable PREFS_FILE, else prefs.txt in the working folder.
    /// </summary>
    public static class ObscuredPrefs
    {
        private static string FilePath => Environment.GetEnvironmentVariable("PREFS_FILE") ?? "prefs.txt";

        public static int GetInt(string key, int defaultValue = 0) =>
            Get(key) is string value ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static double GetDouble(string key, double defaultValue = 0) =>
            Get(key) is string value ? double.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static bool GetBool(string key, bool defaultValue = false) =>
            Get(key) is string value ? bool.Parse(value) : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetDouble(string key, double value) =>
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void SetBool(string key, bool value) => Set(key, value.ToString());

        public static void SetString(string key, string value) => Set(key, value);

        private static Dictionary<string, string> Load() =>
            File.Exists(FilePath)
                ? File.ReadLines(FilePath).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                : new Dictionary<string, string>();

        private static string Get(string key) => Load().GetValueOrDefault(key);

        private static void Set(string key, string value)
        {
            var prefs = Load();
            // A value set again unchanged, as a drained score's flag is on every frame, is not written.
            if (prefs.GetValueOrDefault(key) != value)
            {
                prefs[key] = value;
                File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "\t" + pair.Value));
            }
        }
    }
}
