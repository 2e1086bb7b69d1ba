using System;
using UnityEngine;

// Follows the player: x at a fixed lead, y following part of the player's height.
[RequireComponent(typeof(Camera))]
public class CameraController : MonoBehaviour
{
    [SerializeField]
    private Vector2 offset = new Vector2(4, 2);
    [SerializeField]
    private float heightFollow = 0.5f;

    private Transform target;

    public void Init(Transform target, LayerManager layerManager, Func<float> getDunkFactor, Func<PlayerState> getState, ActionObjectsController actionObjectsController)
    {
        this.target = target;
    }

    public void Restart()
    {
        LateUpdate();
    }

    void LateUpdate()
    {
        Vector3 p = target.position;
        transform.position = new Vector3(p.x + offset.x, p.y * heightFollow + offset.y, transform.position.z);
    }
}
