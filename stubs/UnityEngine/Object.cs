// Stand-in for Unity's Object: name, null once destroyed, Instantiate, Destroy, Find.
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    internal bool destroyed, dying;

    public virtual string name { get; set; } = "";

    public static bool operator ==(Object x, Object y) => IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
    public static bool operator !=(Object x, Object y) => !(x == y);
    public static implicit operator bool(Object exists) => !IsNull(exists);
    private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

    public static T Instantiate<T>(T original, Transform parent) where T : Object => Cloner.Clone(original, parent, null, null);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        => Cloner.Clone(original, parent, position, rotation);

    /// <summary>
    /// A Transform is queued and then silently skipped, whereas Unity logs an error that a
    /// Transform can't be destroyed.
    /// </summary>
    public static void Destroy(Object obj, float t = 0f)
    {
        if (obj) Engine.destroys.Add((obj, Time.now + t));
    }

    public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

    public static void DontDestroyOnLoad(Object target)
    {
        var go = target as GameObject ?? ((Component)target).gameObject;
        if (go.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects.");
        else SceneManager.MoveRoot(go, SceneManager.Ddol());
    }

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.Prepend<Object>(go))
            .Where(c => !(c is Behaviour b) || b.enabled).OfType<T>().ToArray();
    }
}
