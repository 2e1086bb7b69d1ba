// Stand-in for Unity's BoxCollider2D: a box-shaped Collider2D.
namespace UnityEngine;

public sealed class BoxCollider2D : Collider2D
{
    [field: SerializeField] public Vector2 size { get; set; } = Vector2.one;
}
