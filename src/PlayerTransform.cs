/*
 * Wraps a Transform so callers can read the player's position and rotation, while SetTransform can
 * swap the target later.
 */
using UnityEngine;

public class PlayerTransform
{
    private Transform transform;
    public Vector3 position { get { return transform.position; } }
    public Quaternion rotation { get { return transform.rotation; } }
    public PlayerTransform(Transform targetTransform)
    {
        this.transform = targetTransform;
    }
    public void SetTransform(Transform targetTransform)
    {
        this.transform = targetTransform;
    }
}
