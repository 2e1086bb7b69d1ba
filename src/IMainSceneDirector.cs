// What the Main scene asks of the game director.
public interface IMainSceneDirector
{
    void StartGame();
    void OpenStore();
    void OpenOptions();
    void OpenVIPExplain();
}
