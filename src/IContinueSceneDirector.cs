// What the Continue scene asks of the game director.
public interface IContinueSceneDirector
{
    void ContinueGame();
    void LoadMainScreen();
}
