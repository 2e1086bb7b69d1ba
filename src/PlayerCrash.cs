using UnityEngine;
using UnityEngine.UI;
 
public class PlayerCrash
{
    private System.Action onPlayerCrash = default;
 
    public PlayerCrash(System.Action onPlayerCrashCallback)
    {
        onPlayerCrash = onPlayerCrashCallback;
        // Subscribing to a static event keeps this instance reachable, so the finalizer cannot run
        // while it stays subscribed.
        PlayerStateManager.OnPlayerStateChanged += OnStateChanged;
    }
 
    ~PlayerCrash()
    {
        PlayerStateManager.OnPlayerStateChanged -= OnStateChanged;
    }
 
    private void OnStateChanged(PlayerState previousState, PlayerState currentState, PlayerCommand command)
    {
        // Fires on every change into RagDoll, including repeats.
        if(currentState == PlayerState.RagDoll)
        {
            onPlayerCrash();
        }
    }
}
