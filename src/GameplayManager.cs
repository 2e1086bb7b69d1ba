/*
 * Runs the gameplay session loop. Init wires all gameplay subsystems together once and resets the
 * first session, StartGame begins a run, and a crash either leads to the continue scene or ends
 * the session. Ending a session waits, reports run analytics, asks the director to activate the
 * precached main scene and resets every subsystem through Restart, which may show an interstitial
 * first. The static isInGameplay flag is set on start, continue and return from pause, and cleared
 * on crash, abort and reset. Every path into EndSessionCor first requests main scene precaching
 * when none is pending, because ActivateMainScene expects one.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameplayManager : MonoBehaviour
{
	[SerializeField]
	PlayerController playerController;
	[SerializeField]
	PlayerInput playerInput;
    [SerializeField]
    LayerManager layerManager;
    [SerializeField]
    SectionsSpawner levelSpawner;
    [SerializeField]
    CameraController cameraController;
    [SerializeField]
    ContinueManager continueManager;
    [SerializeField]
    DunkTimeScaleController dunkTimeScaleController;
    [SerializeField]
    ActionObjectsDB actionObjectsDB;
	[SerializeField]
	LevelDB levelsDB;
    [SerializeField]
    CoinsManager coinsManager;
    [SerializeField]
    DunkMessagesManager dunkMessageSpawner;
    [SerializeField]
    HUD HUD;
    [SerializeField]
    TutorialSelector tutorialSelector;
    [SerializeField]
    PauseController pauseController;
    [SerializeField]
    SceneRatioAdjuster ratioAdjuster;
    [SerializeField]
    Canvas hudCanvas;
    [SerializeField]
    BackgroundColorsManager backgroundColorsManager;
    [SerializeField]
    GameSceneToMainSceneAdjuster gameSceneToMainSceneAdjuster;
    [SerializeField]
    TribuneController tribuneControllerFar;
    [SerializeField]
    TribuneController tribuneControllerNear;
	[SerializeField]
	FloorCollider floorCollider;

	IGameSceneDirector director;
    SessionInfo sessionInfo;

    /// <summary>
    /// Makes the reset at the end of Init skip the interstitial. DoRestart clears it, so every
    /// later Restart may show an ad.
    /// </summary>
    bool firstRestart = true;

    /// <summary>
    /// Public and static, so other code can read it without a reference to this manager.
    /// </summary>
    public static bool isInGameplay = false;

    public void Init(IGameSceneDirector director)
    {
        Singleton<CrimsonPlugins.LocalNotificationAdapter>.Instance.InitizeNotification();

        this.director = director;
        // One SessionInfo per Init, shared by the player, the time-scale controller and the
        // spawner. StartGame resets it rather than replacing it.
        sessionInfo = new SessionInfo();

        levelsDB.SetCurrentLevel(RandomLevel());
        ratioAdjuster.Init();
        // The same ActionObjectsController instance goes to the player, the level spawner and the
        // camera.
        ActionObjectsController actionObjectsController = new ActionObjectsController();
        coinsManager.Init();
        dunkMessageSpawner.Init(hudCanvas);
        HUD.Init();
        pauseController.Init(playerInput);
        tutorialSelector.Init(playerInput);
        playerController.Init(actionObjectsController, OnPlayerCrash, coinsManager, dunkMessageSpawner, sessionInfo
            , new PositionApprover(tutorialSelector.GetTutorial()));
        dunkTimeScaleController.Init(playerController.transform, playerController.GetDunkFactor, playerController.GetState, sessionInfo);
        playerInput.Init(playerController);
        levelSpawner.Init(actionObjectsDB, levelsDB, playerController.transform, actionObjectsController
            , playerController.GetOnNewSectionEnterCallback(), sessionInfo);
        cameraController.Init(playerController.GetVisualObjectTransform(), layerManager, playerController.GetDunkFactor
            , playerController.GetState, actionObjectsController);
        layerManager.Init(cameraController.GetComponent<Camera>(), levelsDB);
        continueManager.Init();
        backgroundColorsManager.Init(levelsDB, cameraController, playerController.GetDunkFactor, playerController.GetState, playerController.GetVisualObjectTransform(), levelSpawner.GetStadiumInfoItf());
        gameSceneToMainSceneAdjuster.Init();
		floorCollider.Init(cameraController.GetComponent<Camera>());

        // On this first call Restart goes straight to DoRestart, so the game scene starts reset
        // and no ad is shown.
        Restart();
        SoundManager.Instance.PlayMenuMusic();
		// Full-screen ads are turned off for VIP accounts and once NoAds is bought.
		CrimsonPlugins.AdAdapter.GetInstance ().SupportFullScreen = !VIP.IsVIPAccount && !PlayerPrefsAdapter.NoAds;
    }
    
    public void StartGameWithAd()
    {
        StartGame();
    }

	public void OnContinue()
	{
		HUD.Show();
		PauseController.IsPauseAvailable = true;
		playerInput.IsEnable = true;
        isInGameplay = true;
		playerController.OnContinue();
        layerManager.Continue();

		SoundManager.Instance.PlayCrowdMusic();
	}

	public void AbortSession()
	{
        isInGameplay = false;
		pauseController.OnAbortSession();
        // Precaches only when none is pending, because EndSessionCor will activate that scene.
        if (!director.IsMainScenePrecaching())
        {
            director.PrecacheMainScene();
        }
        StartCoroutine(EndSessionCor(false));
    }

    public void OnBackFromPause()
    {
        isInGameplay = true;
        pauseController.OnBackToGame();
    }

    public void SetCameraState(bool state)
	{
		cameraController.gameObject.SetActive(state);
	}

	public void RefreshPlayerCharacter()
	{
		playerController.RefreshSkin();
	}

    void StartGame()
	{
        // Incremented before the check below and before end-of-run reporting, so both see a count
        // that includes this run: the very first run reads 1.
        PlayerPrefsAdapter.TotalRunStartTimes++;
		HUD.Show();
        gameSceneToMainSceneAdjuster.OnGameStart();
        PauseController.IsPauseAvailable = true;
		playerController.StartGame();
        backgroundColorsManager.OnGameStarted();
        playerInput.IsEnable = true;
        isInGameplay = true;
        sessionInfo.Restart();

        if (tutorialSelector != null)
        {
            tutorialSelector.Run();
        }

        SoundManager.Instance.StopMenuMusicAndPlayAmbient();

        if (PlayerPrefsAdapter.TotalRunStartTimes == 1)
        {
            SelbeDor.Onboarding.FirstTimes.RunStarted.LogEvent();
        }

    }

    private LevelDB.LevelEnum RandomLevel()
    {
        // random.Next(n) returns 0 to n-1, so with four levels the index is 0 to 3 and every enum
        // value can be picked.
        System.Array values = Enum.GetValues(typeof(LevelDB.LevelEnum));
        System.Random random = new System.Random();
        return (LevelDB.LevelEnum)values.GetValue(random.Next(values.Length));
    }

    void Restart()
    {
        // Only resets after the first may show an interstitial, and only when one is ready and the
        // account is not VIP. Otherwise the reset happens at once.
        if (!firstRestart)
        {
            CrimsonPlugins.AdAdapter adAdapter = CrimsonPlugins.AdAdapter.GetInstance();
            if (adAdapter.IsInterstitialReady() && !VIP.IsVIPAccount)
            {
                SoundManager.Instance.MuteMusicWhenMinimised();
                // DoRestart waits until the ad closes, and music stays muted until then.
                adAdapter.OnIntersistialClosed += DoRestart;
                adAdapter.ShowInterstitial();
            }
            else
            {
                DoRestart();
            }
        }
        else
        {
            DoRestart();
        }
    }

    void DoRestart()
	{
        CrimsonPlugins.AdAdapter adAdapter = CrimsonPlugins.AdAdapter.GetInstance();
        // Unsubscribing keeps DoRestart from running again on a later interstitial close. Removing
        // a handler that was never added does nothing, so the direct-call path is unaffected.
        adAdapter.OnIntersistialClosed -= DoRestart;
        SoundManager.Instance.UnmuteMusicWhenMaximised();

        HUD.Hide();
        gameSceneToMainSceneAdjuster.OnSessionEnd();
        // Each reset picks a new random level for the next run.
        levelsDB.SetCurrentLevel(RandomLevel());
		playerController.Restart();
		cameraController.Restart();
		floorCollider.Restart();
		continueManager.Restart();
		levelSpawner.Restart();
        layerManager.Restart();
        coinsManager.Restart();
        dunkMessageSpawner.Restart();
        backgroundColorsManager.Restart();
        backgroundColorsManager.OnSessionEnded();
		tribuneControllerFar.Restart();
		tribuneControllerNear.Restart();
		isInGameplay = false;
        firstRestart = false;
    }

    void OnPlayerCrash()
    {
        HUD.Hide();
        PauseController.IsPauseAvailable = false;
        playerInput.IsEnable = false;
        isInGameplay = false;
        layerManager.Stop();
        levelSpawner.OnPlayerCrash();
        SoundManager.Instance.PlayOnMascotFail();
        SoundManager.Instance.StopCrowdMusic();

        // With a continue available, the continue scene loads after 1.5 s. Otherwise the main
        // scene is precached and the session ends after a 2 s wait.
        if (continueManager.IsContinueAvailable())
        {
            StartCoroutine(LoadContinueSceneCor());
        }
        else
        {
            if (!director.IsMainScenePrecaching())
            {
                director.PrecacheMainScene();
            }

            StartCoroutine(EndSessionCor(true));
        }
    }

    IEnumerator EndSessionCor(bool withDelay)
    {
        sessionInfo.RefreshTotalDistance();
        // AbortSession passes false (no wait), and a crash without a continue passes true (2 s).
        float endSessionDuration = withDelay ? 2 : 0;
        yield return CommonMethods.WaitForUnscaledSeconds(endSessionDuration);
		ReportDataAtEndOfRun();
		SoundManager.Instance.StopCrowdAmbientAndPlayMenuMusic();
        // Analytics are sent before the main scene activates. Restart then resets the game scene,
        // possibly after an interstitial.
        director.ActivateMainScene();
        
        Restart();
    }

    IEnumerator LoadContinueSceneCor()
    {
        float endSessionDuration = 1.5f;
        yield return CommonMethods.WaitForUnscaledSeconds(endSessionDuration);
        director.LoadContinueScene();
        // Each yield return 0 waits one frame, so main scene precaching starts three frames after
        // the continue scene is requested.
        yield return 0;
        yield return 0;
        yield return 0;

        // Precaching here means a later end of session finds the main scene already pending and
        // does not request it again.
        if (!director.IsMainScenePrecaching())
        {
            director.PrecacheMainScene();
        }
    }

    public ISessionInfo GetSessionInfo()
    {
        return sessionInfo;
    }

	void ReportDataAtEndOfRun()
	{
		SelbeDor.PlayerInfo.CharacterPlayed.CharacterPlayedLabel.LogEvent(PlayerPrefsAdapter.SelectedCharacter.ToString());
		SelbeDor.PlayerPerformance.Score.LogAll(sessionInfo.SessionScore);

		// The counter already includes this run, so 1 means the first run ever.
		if(PlayerPrefsAdapter.TotalRunStartTimes == 1){
			SelbeDor.Onboarding.FirstTimeScore.Score.LogEvent(sessionInfo.SessionScore);
		}

		// Milestone events fire only when the count is exactly 5, 10, 20 or 50. Any other count
		// logs nothing.
		switch(PlayerPrefsAdapter.TotalRunStartTimes){
		case 5:
			SelbeDor.Onboarding.FirstTimes.RunsPassed5.LogEvent();
			break;
		case 10:
			SelbeDor.Onboarding.FirstTimes.RunsPassed10.LogEvent();
			break;
		case 20:
			SelbeDor.Onboarding.FirstTimes.RunsPassed20.LogEvent();
			break;
		case 50:
			SelbeDor.Onboarding.FirstTimes.RunsPassed50.LogEvent();
			break;
		default:
			break;
		}

	}
}
