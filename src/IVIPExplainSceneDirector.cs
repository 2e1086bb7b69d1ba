// What the VIPExplain scene asks of the game director.
public interface IVIPExplainSceneDirector
{
    void BackToMainScene();
}
