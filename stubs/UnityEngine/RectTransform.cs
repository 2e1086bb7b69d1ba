// Stand-in for Unity's RectTransform: a Transform with UI anchored position and size.
namespace UnityEngine;

public sealed class RectTransform : Transform
{
    internal RectTransform() { }

    [field: SerializeField] public Vector2 anchoredPosition { get; set; }
    [field: SerializeField] public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
}
