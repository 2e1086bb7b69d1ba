// Stand-in for Unity's GameObject: components, activation with lifecycle messages, scene membership.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal Scene.Data sceneData;
    private bool active = true;

    public GameObject() : this("New Game Object") { }

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        Attach(transform = new Transform());
        Engine.objects.Add(this);
        if (Engine.noScene == 0) SceneManager.MoveRoot(this, SceneManager.DefaultScene());
        foreach (var t in components) AddComponent(t);
    }

    public Transform transform { get; private set; }
    public int layer { get; set; }
    public bool activeSelf => active;
    public bool activeInHierarchy => ActiveChain && Root.sceneData != null;
    internal bool ActiveChain => active && !dying && (transform.parent == null || transform.parent.gameObject.ActiveChain);
    internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

    public void SetActive(bool value)
    {
        if (active == value) return;
        active = value;
        Engine.RefreshTree(this);
    }

    internal void SetActiveQuiet(bool value) => active = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(r.type) == null) AddComponent(r.type);
        if (type != typeof(RectTransform))
        {
            // An abstract type makes CreateInstance throw here, whereas Unity logs an error and
            // returns null.
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            return c;
        }
        if (!(transform is RectTransform)) components[0] = transform = transform.ToRect();
        return transform;
    }

    internal void Attach(Component c)
    {
        c.go = this;
        components.Add(c);
        if (c is MonoBehaviour b)
        {
            Engine.behaviours.Add(b);
            if (activeInHierarchy) Engine.Refresh(b);
        }
    }

    public T GetComponent<T>() => GetComponents<T>(false, false).Find(c => true);
    public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
    public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponents<T>(true, includeInactive).Find(c => true);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponents<T>(true, includeInactive).ToArray();

    private List<T> GetComponents<T>(bool children, bool all)
    {
        List<T> l = new();
        if (!all && children && !ActiveChain) return l;
        foreach (var c in components) if (c is T x) l.Add(x);
        if (children) foreach (var t in transform.children) l.AddRange(t.gameObject.GetComponents<T>(true, all));
        return l;
    }

    public T GetComponentInParent<T>(bool includeInactive = false)
    {
        for (Transform t = transform; t != null; t = t.parent)
            if ((includeInactive || t.gameObject.ActiveChain) && t.gameObject.GetComponent<T>() is T c) return c;
        return default(T);
    }
}
