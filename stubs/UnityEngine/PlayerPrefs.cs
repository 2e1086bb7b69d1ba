// Stand-in for Unity's PlayerPrefs: keys in memory; Save writes them to the host's JSON file as {"key": {"int": 1}}.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    internal static readonly Dictionary<string, object> values = new();
    internal static string path;

    public static bool HasKey(string key) => values.ContainsKey(key);
    public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int x ? x : defaultValue;
    public static string GetString(string key, string defaultValue = "") => values.GetValueOrDefault(key) as string ?? defaultValue;
    public static void SetInt(string key, int value) => values[key] = value;
    public static void SetString(string key, string value) => values[key] = value ?? "";

    /// <summary>
    /// Values reach disk only through Save, and only after LoadPlayerPrefs has set a path; Unity
    /// also writes PlayerPrefs on quit without Save.
    /// </summary>
    public static void Save()
    {
        var file = new Dictionary<string, Dictionary<string, object>>();
        foreach (var kv in values) file[kv.Key] = new() { [kv.Value is int ? "int" : "string"] = kv.Value };
        if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(file));
    }

    internal static void Load(string file)
    {
        path = file;
        if (!File.Exists(file)) return;
        using var doc = JsonDocument.Parse(File.ReadAllText(file));
        foreach (var key in doc.RootElement.EnumerateObject())
            foreach (var p in key.Value.EnumerateObject())
                values[key.Name] = p.Name == "int" ? p.Value.GetInt32() : p.Value.GetString();
    }
}
