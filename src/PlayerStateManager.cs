/*
 * Each command leads to a fixed state whatever the current one is: Start, Land and Continue lead
 * to Run. Execute sets State and raises the static event with the previous state, the new state
 * and the command, but only when the state changes. The event is shared by all instances.
 */
using System;

// Holds the player's state, changes it by command and tells every listener of each change.
public class PlayerStateManager
{
    public static event Action<PlayerState, PlayerState, PlayerCommand> OnPlayerStateChanged;

    public PlayerState State { get; private set; }

    public void Execute(PlayerCommand command)
    {
        PlayerState next = GetTargetState(command);
        // A command that leads to the current state raises no event.
        if (next == State)
        {
            return;
        }
        PlayerState previous = State;
        State = next;
        if (OnPlayerStateChanged != null)
        {
            OnPlayerStateChanged(previous, next, command);
        }
    }

    private static PlayerState GetTargetState(PlayerCommand command)
    {
        switch (command)
        {
            case PlayerCommand.Jump: return PlayerState.Jump;
            case PlayerCommand.Dunk: return PlayerState.Dunk;
            case PlayerCommand.Crash: return PlayerState.RagDoll;
            case PlayerCommand.Restart: return PlayerState.Idle;
            default: return PlayerState.Run;
        }
    }
}
