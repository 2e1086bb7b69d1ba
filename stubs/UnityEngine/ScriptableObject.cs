// Stand-in for Unity's ScriptableObject: a data asset; Awake and OnEnable run when it is created.
using System;

namespace UnityEngine;

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject => (T)Wake((T)Activator.CreateInstance(typeof(T), true));

    internal static object Wake(object so)
    {
        Engine.Send(so, "Awake");
        Engine.Send(so, "OnEnable");
        return so;
    }
}
