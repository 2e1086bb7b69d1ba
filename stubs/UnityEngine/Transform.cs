// Stand-in for Unity's Transform: hierarchy and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    [field: SerializeField] public Vector3 localPosition { get; set; }
    [field: SerializeField] public Quaternion localRotation { get; set; } = Quaternion.identity;
    [field: SerializeField] public Vector3 localScale { get; set; } = Vector3.one;
    internal Transform parentTr;
    internal List<Transform> children = new();

    internal Transform() { }

    public Transform parent { get => parentTr; set => SetParent(value); }
    public int childCount => children.Count;
    public Vector3 lossyScale => parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale);

    public Vector3 position
    {
        get => parentTr == null ? localPosition : parentTr.position + parentTr.rotation * Vector3.Scale(parentTr.lossyScale, localPosition);
        set => localPosition = parentTr == null ? value : Div(Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position), parentTr.lossyScale);
    }

    public Quaternion rotation
    {
        get => parentTr == null ? localRotation : parentTr.rotation * localRotation;
        set => localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value;
    }

    private static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);


    public void SetParent(Transform p) => SetParent(p, true);

    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (p == parentTr) return;
        Vector3 wp = position, ws = lossyScale;
        Quaternion wr = rotation;
        Scene.Data scene = go.Root.sceneData;
        Siblings().Remove(Me);
        parentTr = p;
        if (p == null) SceneManager.MoveRoot(go, scene);
        else p.children.Add(this);
        if (worldPositionStays)
        {
            position = wp;
            rotation = wr;
            localScale = p == null ? ws : Div(ws, p.lossyScale);
        }
        Engine.RefreshTree(go);
    }

    internal IList Siblings() => parentTr != null ? parentTr.children : go.sceneData != null ? go.sceneData.roots : new List<GameObject>();
    internal object Me => parentTr != null ? this : go;

    public Transform GetChild(int index) => children[index];
    public void SetAsFirstSibling() => SetSiblingIndex(0);
    public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

    public void SetSiblingIndex(int index)
    {
        IList s = Siblings();
        s.Remove(Me);
        s.Insert(System.Math.Min(index, s.Count), Me);
    }

    /// <summary>
    /// Enumerates a copy of the children taken at the start, unlike Unity, whose enumerator reads
    /// the live child list as it goes.
    /// </summary>
    public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

    internal Transform ToRect()
    {
        RectTransform r = new RectTransform { parentTr = parentTr, children = children, go = go, localPosition = localPosition, localRotation = localRotation, localScale = localScale };
        children.ForEach(c => c.parentTr = r);
        if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = r;
        destroyed = true;
        return r;
    }
}
