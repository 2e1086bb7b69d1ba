// Stand-in for Unity's Rigidbody2D: holds physics settings and velocity; no simulation runs.
namespace UnityEngine;

public sealed class Rigidbody2D : Component
{
    public Vector2 velocity { get; set; }
    public float angularVelocity { get; set; }
    [field: SerializeField] public float mass { get; set; } = 1f;
    [field: SerializeField] public float gravityScale { get; set; } = 1f;
    [field: SerializeField] public bool simulated { get; set; } = true;
    [field: SerializeField] public RigidbodyType2D bodyType { get; set; }
    [field: SerializeField] public CollisionDetectionMode2D collisionDetectionMode { get; set; }
    public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }

    public void AddForce(Vector2 force) => velocity += force / mass;
}
