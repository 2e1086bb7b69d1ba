// Stand-in for Unity's Collider2D: collisions are not detected.
namespace UnityEngine;

public class Collider2D : Behaviour
{
}
