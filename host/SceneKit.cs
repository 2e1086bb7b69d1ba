using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// What the scene builders share: inactive objects, serialized fields set by reflection, prefab templates,
// and the filler that gives every reference a builder leaves empty a new child named after the field.
public static class SceneKit
{
    const BindingFlags INSTANCE = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    const int FILL_DEPTH = 3;

    /// <summary>Given to Set, keeps a reference empty: the filler leaves it null (e.g. a debug-only field).</summary>
    public static readonly object Empty = new object();

    static readonly HashSet<(object, FieldInfo)> keptEmpty = new HashSet<(object, FieldInfo)>();

    /// <summary>A root object, inactive until the builder activates it.</summary>
    public static GameObject Root(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    /// <summary>A child object with the components, added under the (inactive) parent.</summary>
    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name, typeof(T)).GetComponent<T>();
    }

    /// <summary>Sets serialized fields as name/value pairs; a list value fills an array or List field of its element type.</summary>
    public static T Set<T>(T target, params object[] nameValues)
    {
        for (int i = 0; i < nameValues.Length; i += 2)
        {
            FieldInfo f = Field(target.GetType(), (string)nameValues[i]);
            if (f == null)
            {
                throw new ArgumentException(target.GetType().Name + " has no field " + nameValues[i]);
            }
            if (nameValues[i + 1] == Empty)
            {
                keptEmpty.Add((target, f));
            }
            f.SetValue(target, nameValues[i + 1] == Empty ? null : Convert(nameValues[i + 1], f.FieldType));
        }
        return target;
    }

    /// <summary>An inactive holder for prefabs: templates under it receive no messages, their copies do.</summary>
    public static GameObject Prefabs()
    {
        return Root("Prefabs");
    }

    /// <summary>Fills empty references under each root, then activates the roots (not prefab holders).</summary>
    public static void Activate(params GameObject[] roots)
    {
        foreach (GameObject root in roots)
        {
            Fill(root);
        }
        foreach (GameObject root in roots)
        {
            if (root.name != "Prefabs")
            {
                root.SetActive(true);
            }
        }
    }

    public static void Fill(GameObject root)
    {
        foreach (Component c in root.GetComponentsInChildren<Component>(true))
        {
            FillFields(c, c.gameObject, 0, true);
        }
    }

    static void FillFields(object target, GameObject owner, int depth, bool references)
    {
        for (Type t = target.GetType(); t != null && t.Assembly == typeof(GameDirector).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(INSTANCE))
            {
                if (Serialized(f) && f.GetValue(target) == null && !keptEmpty.Contains((target, f)))
                {
                    f.SetValue(target, NewValue(f.FieldType, f.Name, owner, depth, references));
                }
            }
        }
    }

    static object NewValue(Type t, string name, GameObject owner, int depth, bool references)
    {
        if (t == typeof(string)) return "";
        if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
        if (!references || depth >= FILL_DEPTH) return null;
        if (t == typeof(GameObject)) return Child(owner, name);
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
        {
            GameObject go = Child(owner, name);
            Component c = t == typeof(Transform) ? go.transform : go.AddComponent(t);
            FillFields(c, go, depth + 1, true);
            return c;
        }
        if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t))
        {
            object o = Activator.CreateInstance(t, true);
            FillFields(o, owner, depth + 1, false);
            return o;
        }
        return null;
    }

    static bool Serialized(FieldInfo f)
    {
        return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.FieldType.IsInterface;
    }

    static FieldInfo Field(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, INSTANCE);
            if (f != null) return f;
        }
        return null;
    }

    static object Convert(object value, Type type)
    {
        if (!(value is IList list) || type.IsInstanceOfType(value)) return value;
        Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
        IList result = type.IsArray ? Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
        for (int i = 0; i < list.Count; i++)
        {
            if (type.IsArray) result[i] = list[i];
            else result.Add(list[i]);
        }
        return result;
    }
}
