// Stand-in for Unity's Camera: an orthographic view; main is the enabled camera tagged MainCamera.
namespace UnityEngine;

public sealed class Camera : Behaviour
{

    public static Camera main => System.Array.Find(FindObjectsOfType<Camera>(), c => c.CompareTag("MainCamera"));
}
