// Stand-in for Unity's player loop: messages, frames, coroutines and deferred destroys (engine internals).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

internal static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> behaviours = new();
    internal static readonly List<Coroutine> coroutines = new();
    internal static readonly List<(Object o, double at)> destroys = new();
    internal static int noScene, frame;
    private static readonly Dictionary<(Type, string), MethodInfo> messages = new();

    internal static void Send(object target, string message, object arg = null)
    {
        var key = (target.GetType(), message);
        if (!messages.TryGetValue(key, out var m))
            for (var t = key.Item1; t != null && m == null; t = t.BaseType)
                m = messages[key] = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    x => x.Name == message && x.GetParameters().Length <= 1);
        try { m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
        catch (Exception e) { Log(e.InnerException ?? e); }
    }

    internal static void Log(Exception e) => Debug.Write(LogType.Error, e.GetType().Name + ": " + e.Message, e.StackTrace);

    internal static void Refresh(MonoBehaviour b)
    {
        if (!b.awoken && b.go.activeInHierarchy)
        {
            b.awoken = true;
            Send(b, "Awake");
        }
        bool on = b.isActiveAndEnabled && b.awoken && !b.destroyed;
        if (on != b.isOn) Send(b, (b.isOn = on) ? "OnEnable" : "OnDisable");
        if (!b.go.activeInHierarchy || b.dying) b.StopAllCoroutines();
    }

    internal static void RefreshTree(GameObject go)
    {
        foreach (var c in Tree(go.transform)) if (c is MonoBehaviour b) Refresh(b);
    }

    private static List<Component> Tree(Transform t)
    {
        var all = new List<Component>(t.gameObject.components);
        foreach (Transform c in t.children) all.AddRange(Tree(c));
        return all;
    }

    internal static void Step(Coroutine c)
    {
        (c.frame, c.until, c.wait) = (frame, 0, null);
        while (!c.done)
        {
            var top = c.stack.Peek();
            try
            {
                if (!top.MoveNext()) c.stack.Pop();
                else if (top.Current is IEnumerator inner) c.stack.Push(inner);
                else
                {
                    // Only WaitForSeconds, an unfinished Coroutine and an unfinished
                    // AsyncOperation hold a coroutine back here. Any other yielded value,
                    // including a CustomYieldInstruction, resumes on a later frame's coroutine
                    // pass. Unity, by contrast, polls keepWaiting and resumes WaitForEndOfFrame
                    // within the same frame.
                    c.until = top.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
                    c.wait = top.Current;
                    return;
                }
            }
            catch (Exception e)
            {
                Log(e);
                c.stack.Clear();
            }
            c.done |= c.stack.Count == 0;
        }
    }

    /// <summary>
    /// No FixedUpdate, physics step, rendering or OnGUI happens in a frame here, unlike Unity's
    /// player loop. Each frame runs Start, then Update, then coroutines, then LateUpdate, then any
    /// due destroys.
    /// </summary>
    internal static void RunFrame(float dt)
    {
        frame++;
        Time.Advance(dt);
        Input.NextFrame();
        SceneManager.Process();
        var snap = behaviours.ToArray();
        foreach (var b in snap)
            if (b.isOn && !b.started)
            {
                b.started = true;
                Send(b, "Start");
            }
        foreach (var b in snap) if (b.isOn && b.started) Send(b, "Update");
        foreach (var c in coroutines.ToArray())
            if (!c.done && c.frame != frame && Time.now >= c.until && !(c.wait is Coroutine w && !w.done) && !(c.wait is AsyncOperation op && !op.isDone))
                Step(c);
        coroutines.RemoveAll(c => c.done);
        foreach (var b in snap) if (b.isOn && b.started) Send(b, "LateUpdate");
        for (int i = 0; i < destroys.Count; i++)
            if (destroys[i].at <= Time.now)
            {
                var o = destroys[i].o;
                destroys.RemoveAt(i--);
                DestroyNow(o);
            }
    }

    internal static void DestroyNow(Object o)
    {
        if (!o || o.dying || o is Transform) return;
        var go = o as GameObject;
        var all = go != null ? Tree(go.transform) : o is Component c ? new List<Component> { c } : new();
        o.dying = true;
        if (go != null) all.ForEach(x => x.dying = x.go.dying = true);
        foreach (var x in all)
        {
            if (x is MonoBehaviour b)
            {
                Refresh(b);
                if (b.awoken) Send(b, "OnDestroy");
                behaviours.Remove(b);
            }
            x.destroyed = true;
            if (go == null) x.go.components.Remove(x);
            else objects.Remove(x.go);
        }
        go?.transform.Siblings().Remove(go.transform.Me);
        all.ForEach(x => x.go.destroyed |= go != null);
        o.destroyed = true;
    }

    internal static void SendAll(string message, object arg) => behaviours.FindAll(b => b.isOn).ForEach(b => Send(b, message, arg));

    internal static void Reset()
    {
        objects.FindAll(go => go.transform.parent == null).ForEach(DestroyNow);
        objects.ForEach(go => go.destroyed = true);
        objects.Clear();
        behaviours.Clear();
        coroutines.Clear();
        destroys.Clear();
        noScene = frame = 0;
    }
}
