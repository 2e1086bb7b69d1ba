// Stand-in for Unity's RectTransform: the Transform of a UI object.
namespace UnityEngine;

public sealed class RectTransform : Transform
{
    internal RectTransform() { }
}
