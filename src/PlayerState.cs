// The mascot's states during a run.
public enum PlayerState
{
    Idle, Run, Jump, Dunk, RagDoll
}
