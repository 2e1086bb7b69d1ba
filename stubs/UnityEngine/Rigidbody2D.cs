// Stand-in for Unity's Rigidbody2D: holds its collision setting; no simulation runs.
namespace UnityEngine;

public sealed class Rigidbody2D : Component
{
    [field: SerializeField] public CollisionDetectionMode2D collisionDetectionMode { get; set; }
}
