// Stand-in for Unity's serialization as Instantiate uses it: serialized fields, deep copy, references remapped into the copy.
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;
using Map = System.Collections.Generic.Dictionary<UnityEngine.Object, UnityEngine.Object>;

namespace UnityEngine;

internal static class Cloner
{
    private static readonly Dictionary<Type, List<FieldInfo>> fields = new();

    internal static List<FieldInfo> Fields(Type type)
    {
        if (fields.TryGetValue(type, out var list)) return list;
        list = new();
        for (var t = type; t != typeof(Object) && t != null; t = t.BaseType)
            list.AddRange(Array.FindAll(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)));
        return fields[type] = list;
    }

    private static bool Serializable(Type t)
    {
        if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            return Serializable(t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]);
        return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || t.IsSerializable && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
    }

    internal static object New(Type t) => t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
        ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

    internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
    {
        var src = original as GameObject ?? (original as Component)?.gameObject;
        var map = new Map();
        if (src == null)
        {
            var copy = original is Material m ? new Material(m) : (Object)Copy(original, map, true);
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }
        Engine.noScene++;
        var root = Make(src, map, false);
        Engine.noScene--;
        foreach (var kv in map) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
        root.name = src.name + "(Clone)";
        if (parent != null) root.transform.SetParent(parent, false);
        else SceneManager.MoveRoot(root, SceneManager.DefaultScene());
        root.transform.position = position ?? root.transform.position;
        root.transform.rotation = rotation ?? root.transform.rotation;
        root.SetActive(src.activeSelf);
        return (T)map[original];
    }

    private static GameObject Make(GameObject src, Map map, bool active)
    {
        var g = new GameObject(src.name) { layer = src.layer };
        g.SetActiveQuiet(active);
        if (src.transform is RectTransform) g.AddComponent<RectTransform>();
        (map[src], map[src.transform]) = (g, g.transform);
        foreach (var c in src.components)
            if (!(c is Transform)) g.Attach((Component)(map[c] = (Object)New(c.GetType())));
        foreach (Transform child in src.transform.children)
        {
            var t = Make(child.gameObject, map, child.gameObject.activeSelf).transform;
            t.parentTr = g.transform;
            g.transform.children.Add(t);
        }
        return g;
    }

    private static void CopyFields(object from, object to, Map map) => Fields(from.GetType()).ForEach(f => f.SetValue(to, Copy(f.GetValue(from), map, false)));

    private static object Copy(object v, Map map, bool asset)
    {
        // A null field stays null in the copy, whereas Unity's serializer gives a null field of a
        // serializable plain class a new default instance in the clone.
        if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
        if (v is Object o && !asset) return map.GetValueOrDefault(o, o);
        if (v is IList l)
        {
            var n = v is Array a ? Array.CreateInstance(a.GetType().GetElementType(), a.Length) : (IList)Activator.CreateInstance(v.GetType());
            for (int i = 0; i < l.Count; i++)
                if (n.IsFixedSize) n[i] = Copy(l[i], map, false);
                else n.Add(Copy(l[i], map, false));
            return n;
        }
        // The copy takes the value's runtime type, so a subclass held in a base-class field stays
        // a subclass; Unity's default serialization stores such a field as its declared type.
        var copy = New(v.GetType());
        CopyFields(v, copy, map);
        return copy;
    }
}
