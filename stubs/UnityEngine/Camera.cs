// Stand-in for Unity's Camera: a component that nothing renders.
namespace UnityEngine;

public sealed class Camera : Behaviour
{
}
