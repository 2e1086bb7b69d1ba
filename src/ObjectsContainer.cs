/*
 * Init must run before any other call, since it creates both lists. Objects move between used and
 * free, and none are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

// Pools copies of one prefab under this object: used ones are handed out, returned ones kept inactive.
public class ObjectsContainer : MonoBehaviour
{
    [SerializeField]
    private GameObject prefab;

    private List<GameObject> free;
    private List<GameObject> used;

    public void Init()
    {
        free = new List<GameObject>();
        used = new List<GameObject>();
    }

    public void Restart()
    {
        // Iterates over a copy because EndUsing removes items from used, and changing a list while
        // iterating it with foreach throws.
        foreach (var item in used.ToArray())
        {
            EndUsing(item.transform);
        }
    }

    public T GetNextObject<T>()
    {
        GameObject obj;
        if (free.Count > 0)
        {
            // Takes the last free object so that removing it shifts no elements. It is handed out
            // still inactive, as EndUsing left it, so activating it is up to the caller.
            obj = free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
        }
        else
        {
            obj = Instantiate(prefab, transform);
        }
        used.Add(obj);
        return obj.GetComponent<T>();
    }

    public void EndUsing(Transform obj)
    {
        obj.gameObject.SetActive(false);
        used.Remove(obj.gameObject);
        free.Add(obj.gameObject);
    }
}
