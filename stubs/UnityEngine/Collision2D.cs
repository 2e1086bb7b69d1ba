// Stand-in for Unity's Collision2D: what OnCollisionEnter2D receives (built by whoever sends it; no physics runs).
namespace UnityEngine;

public class Collision2D
{
    public Collision2D(Collider2D collider) => this.collider = collider;

    public Collider2D collider { get; }
    public GameObject gameObject => collider.gameObject;
}
