// What the PrizeMachine scene asks of the game director.
public interface IPrizeMachineSceneDirector
{
    void BackToStore();
}
