using UnityEngine;

// One continue a run: it is spent when the player resumes after a crash.
public class ContinueManager : MonoBehaviour
{
    private bool used;

    public void Init()
    {
        PlayerStateManager.OnPlayerStateChanged += OnStateChanged;
    }

    void OnDestroy()
    {
        PlayerStateManager.OnPlayerStateChanged -= OnStateChanged;
    }

    public void Restart()
    {
        used = false;
    }

    public bool IsContinueAvailable()
    {
        return !used;
    }

    private void OnStateChanged(PlayerState previousState, PlayerState currentState, PlayerCommand command)
    {
        if (command == PlayerCommand.Continue)
        {
            used = true;
        }
    }
}
