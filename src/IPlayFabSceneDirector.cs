// What the PlayFab scene asks of the game director.
public interface IPlayFabSceneDirector
{
    void LoadGameFirstTime();
}
