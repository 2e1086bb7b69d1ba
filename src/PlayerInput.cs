using System;
using UnityEngine;

// Turns a tap into the player's jump request while enabled; the tutorial listens to taps too.
public class PlayerInput : MonoBehaviour
{
    public event Action OnTap;

    public bool IsEnable { get; set; }

    private PlayerController playerController;

    public void Init(PlayerController playerController)
    {
        this.playerController = playerController;
    }

    void Update()
    {
        if (IsEnable && Input.GetMouseButtonDown(0))
        {
            if (OnTap != null)
            {
                OnTap();
            }
            playerController.RequestJump();
        }
    }
}
