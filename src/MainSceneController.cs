/*
 * Sets up the main menu and routes its buttons. Init stores the director, then initializes layout,
 * animations, the store button, the score display and the upper menu in order. Navigation buttons
 * forward to the director, and scene enter and exit calls forward to the object deactivator. Every
 * later score-and-coins refresh also refreshes the store button.
 */
using UnityEngine;

public class MainSceneController : MonoBehaviour
{
  [SerializeField] private MainSceneScoreAndCoins mainSceneScoreAndCoins;
  [SerializeField] private MainSceneUpperMenu upperMenu;
  [SerializeField] private MainSceneObjectsDeactivator mainSceneObjectsDeactivator;
  [SerializeField] private SceneRatioAdjuster ratioAdjuster;
  [SerializeField] private SceneCanvasAnimationsInitializer sceneAnimations;
  [SerializeField] private StoreButtonBlink storeButton;

  /// <summary>
  /// Init must run before any button handler, because each navigation handler calls through this
  /// field.
  /// </summary>
  private IMainSceneDirector director;

  public void Init(IMainSceneDirector director, bool animateUI, bool isFirstLoading, ISessionInfo sessionInfo = null)
  {
    this.director = director;

    ratioAdjuster.Init();
    sceneAnimations.Init(animateUI);
    // sceneAnimations.Init receives the flag either way, and the animations start only when the
    // flag is true.
    if (animateUI)
    {
      sceneAnimations.StartAnimations();
    }

    storeButton.Init();

    mainSceneScoreAndCoins.Init(sessionInfo);
    // This subscription comes after mainSceneScoreAndCoins.Init, so the refresh inside Init does
    // not reach storeButton.Refresh. Later refreshes do, such as the one the upper menu triggers
    // after a video reward. Each Init call adds another handler.
    mainSceneScoreAndCoins.OnRefresh += OnCoinsAndScoreRefreshed;
    // The upper menu gets the score display's Refresh as its GUI refresh callback.
    upperMenu.Init(sessionInfo, isFirstLoading, mainSceneScoreAndCoins.Refresh);
  }

  public void OnStartButtonClick()
  {
    director.StartGame();
  }

  public void OnStoreButtonClick()
  {
    director.OpenStore();
  }

  public void OnOptionsButtonClick()
  {
    director.OpenOptions();
  }

  public void OnVIPExplainButtonClick()
  {
    director.OpenVIPExplain();
  }

  public void OnLeaderboardsButtonClick()
  {
    // An authenticated player sees the leaderboards; otherwise the click only starts a login.
    if(Singleton<CrimsonPlugins.RankingCloudAdapter>.Instance.p_rankingInstance.p_IsAuthenticated)
    {
      Singleton<CrimsonPlugins.RankingCloudAdapter>.Instance.p_rankingInstance.ShowLeaderboards();
    }
    else
    {
      Singleton<CrimsonPlugins.RankingCloudAdapter>.Instance.p_rankingInstance.Login();
    }

    // The counter goes up on every click, whether or not the leaderboards opened, and the
    // onboarding event is logged only on the click that brings it to 1.
    PlayerPrefsAdapter.LeaderboardVisitedTimes ++;
    if(PlayerPrefsAdapter.LeaderboardVisitedTimes == 1)
    {
      SelbeDor.Onboarding.FirstTimes.LeaderboardsVisited.LogEvent();
    }
  }

  public void OnOptionsSceneEnter()
  {
    mainSceneObjectsDeactivator.OnEnterToOptions();
  }

  public void OnOptionsSceneExit()
  {
    mainSceneObjectsDeactivator.OnExitFromOptions();
  }

  public void OnVIPExplainSceneEnter()
  {
    mainSceneObjectsDeactivator.OnEnterToVIPExplain();
  }
  public void OnVIPExplainSceneExit()
  {
    mainSceneObjectsDeactivator.OnExitFromVIPExplain();
  }

  private void OnCoinsAndScoreRefreshed()
  {
    storeButton.Refresh();
  }
}
