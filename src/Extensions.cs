/*
 * Adds small helpers: copies of colours and vectors with one component replaced, SetActive on a
 * collection of objects, a random list element, and char upper-casing.
 */
using System.Collections.Generic;
using UnityEngine;

// Small extension methods the scripts call on colours, vectors, collections and chars.
public static class Extensions
{
    /// <summary>
    /// Color is a struct, so the caller's value is left as it was and the changed copy is returned.
    /// </summary>
    public static Color ChangeA(this Color color, float a)
    {
        color.a = a;
        return color;
    }

    public static Vector3 ChangeY(this Vector3 v, float y)
    {
        v.y = y;
        return v;
    }

    public static Vector3 ChangeZ(this Vector3 v, float z)
    {
        v.z = z;
        return v;
    }

    public static void SetActive(this IEnumerable<GameObject> objects, bool value)
    {
        foreach (GameObject obj in objects)
        {
            obj.SetActive(value);
        }
    }

    public static T RandomElement<T>(this IList<T> list)
    {
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count
        // minus 1.
        return list[Random.Range(0, list.Count)];
    }

    public static char ToUpper(this char c)
    {
        return char.ToUpper(c);
    }
}
