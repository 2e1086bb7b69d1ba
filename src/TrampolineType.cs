// Kinds of trampoline; PlayerMoveParameters gives each its run speed and jump curve.
public enum TrampolineType
{
    Low, Medium, High
}
