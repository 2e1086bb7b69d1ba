// Stand-in for Unity's Collider2D: shape settings only; collisions are not detected.
namespace UnityEngine;

public class Collider2D : Behaviour
{
    [field: SerializeField] public Vector2 offset { get; set; }
}
