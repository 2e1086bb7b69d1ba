// What the Store scene asks of the game director.
public interface IStoreSceneDirector
{
    void BackToMainScene();
    void OpenPrizeMachine();
}
