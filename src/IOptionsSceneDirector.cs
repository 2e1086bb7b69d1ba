// What the Options scene asks of the game director.
public interface IOptionsSceneDirector
{
    void BackToMainScene();
}
