// Stand-in for Unity's RemoteSettings: remote config with no server, so empty unless a test calls Set (not Unity API).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public static class RemoteSettings
{
    internal static readonly Dictionary<string, object> values = new();

    public static void Set(string key, object value) => values[key] = value;
    public static bool HasKey(string key) => values.ContainsKey(key);
    public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
    public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

    private static T Get<T>(string key, T defaultValue)
    {
        try
        {
            return values.TryGetValue(key, out var v) ? (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }
}
