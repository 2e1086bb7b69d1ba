using UnityEngine;

// Keeps the floor that a crashed mascot lies on under the camera.
public class FloorCollider : MonoBehaviour
{
    private Transform cameraTransform;

    public void Init(Camera camera)
    {
        cameraTransform = camera.transform;
    }

    public void Restart()
    {
        LateUpdate();
    }

    void LateUpdate()
    {
        transform.position = new Vector3(cameraTransform.position.x, transform.position.y, transform.position.z);
    }
}
