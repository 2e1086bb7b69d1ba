// What the player controller asks of the state manager; each command leads to one state.
public enum PlayerCommand
{
    Start, Jump, Dunk, Land, Crash, Continue, Restart
}
