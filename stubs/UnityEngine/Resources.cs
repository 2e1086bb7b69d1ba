// Stand-in for Unity's Resources: reads Resources/<path>.json beside the program into a new asset, by Unity's serialization rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine;

public static class Resources
{
    internal static readonly Dictionary<string, Object> cache = new();

    public static T Load<T>(string path) where T : Object
    {
        var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
        if (cache.GetValueOrDefault(path) is T cached && cached) return cached;
        if (!File.Exists(file)) return null;
        using var doc = JsonDocument.Parse(File.ReadAllText(file));
        var o = (T)Read(doc.RootElement, typeof(T));
        o.name = string.IsNullOrEmpty(o.name) ? Path.GetFileName(path) : o.name;
        return (T)(cache[path] = o);
    }

    private static object Read(JsonElement e, Type t)
    {
        if (e.ValueKind == JsonValueKind.Null) return null;
        if (t == typeof(string) || t.IsEnum) return t.IsEnum ? Enum.Parse(t, e.GetString()) : e.GetString();
        if (t.IsPrimitive) return t == typeof(bool) ? e.GetBoolean() : Convert.ChangeType(e.GetDouble(), t);
        if (t.IsArray || typeof(IList).IsAssignableFrom(t))
        {
            var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
            var l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
            foreach (var x in e.EnumerateArray()) l.Add(Read(x, et));
            if (!t.IsArray) return l;
            var a = Array.CreateInstance(et, l.Count);
            l.CopyTo(a, 0);
            return a;
        }
        if (t == typeof(GameObject) || t.IsSubclassOf(typeof(Component))) return Prefab(e, t);
        if (t == typeof(Sprite) || t.IsSubclassOf(typeof(Texture)))
        {
            var tex = new Texture2D(Int(e, "width"), Int(e, "height")) { name = e.GetProperty("name").GetString() };
            return t == typeof(Sprite) ? Sprite.Create(tex) : tex;
        }
        var o = Cloner.New(t);
        foreach (var p in e.EnumerateObject())
        {
            var f = Cloner.Fields(t).Find(x => x.Name == p.Name);
            if (f != null) f.SetValue(o, Read(p.Value, f.FieldType));
            else t.GetProperty(p.Name)?.SetValue(o, Read(p.Value, t.GetProperty(p.Name).PropertyType));
        }
        return o is ScriptableObject ? ScriptableObject.Wake(o) : o;
    }

    private static int Int(JsonElement e, string name) => e.TryGetProperty(name, out var v) ? v.GetInt32() : 0;

    /// <summary>
    /// A prefab here is one new object with its listed components at their defaults: no children
    /// and no saved field values, unlike a Unity prefab, whose hierarchy and serialized fields load
    /// with it.
    /// </summary>
    private static object Prefab(JsonElement e, Type t)
    {
        Engine.noScene++;
        var go = new GameObject(e.GetProperty("name").GetString());
        foreach (var c in e.TryGetProperty("components", out var cs) ? cs.EnumerateArray() : default)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(c.GetString())).FirstOrDefault(x => x != null);
            if (type == null) Debug.LogError("Unknown component type " + c.GetString());
            else go.AddComponent(type);
        }
        Engine.noScene--;
        return t == typeof(GameObject) ? go : go.GetComponent(t);
    }
}
