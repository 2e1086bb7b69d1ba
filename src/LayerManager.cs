/*
 * Moves each background layer sideways every frame by the camera's x change times that layer's
 * factor. A factor of 0.5 makes a layer move half as far as the camera. Init records the layers'
 * start positions, and Restart puts them back. Stop and Continue block or allow only the layer
 * moves.
 */
using UnityEngine;

// Parallax: each layer follows the camera's x moves by its factor; the layers stand still while the run is stopped.
public class LayerManager : MonoBehaviour
{
    [SerializeField]
    private Transform[] layers;
    [SerializeField]
    private float[] factors;

    private Transform cameraTransform;
    private Vector3[] startPositions;
    private float lastCameraX;
    private bool stopped;

    public void Init(Camera camera, LevelDB levelDB)
    {
        cameraTransform = camera.transform;
        startPositions = new Vector3[layers.Length];
        for (int i = 0; i < layers.Length; i++)
        {
            startPositions[i] = layers[i].position;
        }
    }

    public void Stop()
    {
        stopped = true;
    }

    public void Continue()
    {
        stopped = false;
    }

    public void Restart()
    {
        for (int i = 0; i < layers.Length; i++)
        {
            layers[i].position = startPositions[i];
        }
        lastCameraX = cameraTransform.position.x;
        stopped = false;
    }

    void LateUpdate()
    {
        // lastCameraX is updated even while stopped, so after Continue the layers don't jump by
        // the whole distance the camera moved in the meantime.
        float dx = cameraTransform.position.x - lastCameraX;
        lastCameraX = cameraTransform.position.x;
        if (stopped)
        {
            return;
        }
        for (int i = 0; i < layers.Length; i++)
        {
            // factors is read with the same index as layers, so it needs at least as many entries.
            layers[i].position += Vector3.right * dx * factors[i];
        }
    }
}
