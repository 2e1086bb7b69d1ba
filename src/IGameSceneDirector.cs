// What the Game scene asks of the game director.
public interface IGameSceneDirector
{
    void PrecacheMainScene();
    bool IsMainScenePrecaching();
    void ActivateMainScene();
    void LoadContinueScene();
}
