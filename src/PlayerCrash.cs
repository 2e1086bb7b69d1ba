using UnityEngine;
using UnityEngine.UI;
 
public class PlayerCrash : System.IDisposable
{
    private System.Action onPlayerCrash = default;
 
    public PlayerCrash(System.Action onPlayerCrashCallback)
    {
        onPlayerCrash = onPlayerCrashCallback;
        // Subscribing to a static event keeps this instance reachable, so its owner calls Dispose
        // when it goes.
        PlayerStateManager.OnPlayerStateChanged += OnStateChanged;
    }
 
    public void Dispose()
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
