/*
 * Drives the game's scene flow. Each scene manager calls back through one of the director
 * interfaces this class implements, and the director answers by loading or unloading additive
 * scenes through sceneLoader and then initialising the manager of the scene that just entered.
 * Startup runs OnEnable, then the PlayFab scene, whose manager calls LoadGameFirstTime to bring in
 * GameScene and MainScene. Every load subscribes a one-shot handler to the target manager's static
 * OnEnter event before requesting the scene, and that handler unsubscribes itself first. Later
 * transitions share the cached gameSceneManager and mainSceneManager, so those scenes must have
 * entered before those handlers run.
 */
using UnityEngine;

public class GameDirector : MonoBehaviour, IPlayFabSceneDirector, IMainSceneDirector, IOptionsSceneDirector, IStoreSceneDirector, 
    IGameSceneDirector, IContinueSceneDirector, IPrizeMachineSceneDirector, IVIPExplainSceneDirector
{
    [SerializeField]
    SceneLoader sceneLoader;
	[SerializeField]
	DBsInitializer dbsInitializer;

    /// <summary>
    /// Set once in OnGameSceneLoaded. The gameplay-return, continue and store-return handlers read
    /// it and assume the game scene has already entered.
    /// </summary>
    GameSceneManager gameSceneManager;
    /// <summary>
    /// Replaced on every MainScene entry (first load, from gameplay, from store). The Options and
    /// VIPExplain overlays use it to notify the main scene on enter and exit.
    /// </summary>
    MainSceneManager mainSceneManager;

    void IGameSceneDirector.PrecacheMainScene()
    {
        sceneLoader.LoadSceneAdditiveAsync("MainScene");
    }

    bool IGameSceneDirector.IsMainScenePrecaching()
    {
        return sceneLoader.IsAsyncOperationPending();
    }

    /// <summary>
    /// Expects an earlier PrecacheMainScene. If nothing is pending it only logs an error, then
    /// still subscribes and activates.
    /// </summary>
    void IGameSceneDirector.ActivateMainScene()
    {
        if (!sceneLoader.IsAsyncOperationPending())
        {
            Debug.LogError("Main Scene is not loading");
        }

        // The handler is registered before activation, so it is in place before MainSceneManager
        // can raise OnEnter.
        MainSceneManager.OnEnter += OnMainSceneLoadedFromGameplay;
        sceneLoader.ActivateLastAsyncOperation();
    }

    void IGameSceneDirector.LoadContinueScene()
    {
        ContinueSceneManager.OnEnter += OnContinueSceneLoaded;
        sceneLoader.LoadSceneAdditive("ContinueScene");
    }

    void IMainSceneDirector.StartGame()
    {
        // GameScene stays loaded throughout, so starting play from the main scene only unloads
        // MainScene.
        sceneLoader.UnloadScene("MainScene");
        gameSceneManager.StartGame();
    }

    void IMainSceneDirector.OpenStore()
    {
        StoreSceneManager.OnEnter += OnStoreLoadedFromMain;
        sceneLoader.LoadSceneAdditive("StoreScene");
    }

    void IMainSceneDirector.OpenOptions()
    {
        // Options and VIPExplain load on top of MainScene without unloading it. Their
        // BackToMainScene methods unload only the overlay and notify mainSceneManager.
        OptionsSceneManager.OnEnter += OnOptionsLoadedFromMain;
        sceneLoader.LoadSceneAdditive("OptionsScene");
    }

    void IMainSceneDirector.OpenVIPExplain()
    {
        VIPExplainSceneManager.OnEnter += OnVIPExplainLoadedFromMain;
        sceneLoader.LoadSceneAdditive("VIPExplainScene");
    }

    void IStoreSceneDirector.BackToMainScene()
    {
        MainSceneManager.OnEnter += OnMainSceneLoadedFromStore;
        sceneLoader.LoadSceneAdditive("MainScene");
    }

    void IStoreSceneDirector.OpenPrizeMachine()
    {
        // The prize machine replaces the store: StoreScene is unloaded once the prize machine has
        // entered, and BackToStore reverses this.
        PrizeMachineSceneManager.OnEnter += OnPrizeMachineSceneLoaded;
        sceneLoader.LoadSceneAdditive("PrizeMachineScene");
    }

    void IOptionsSceneDirector.BackToMainScene()
    {
        sceneLoader.UnloadScene("OptionsScene");
        mainSceneManager.OnOptionsSceneExit();
    }

    void IVIPExplainSceneDirector.BackToMainScene()
    {
        sceneLoader.UnloadScene("VIPExplainScene");
        mainSceneManager.OnVIPExplainSceneExit();
    }

    void IPrizeMachineSceneDirector.BackToStore()
    {
        StoreSceneManager.OnEnter += OnStoreSceneLoadedFromPrizeMachine;
        sceneLoader.LoadSceneAdditive("StoreScene");
    }

    void IContinueSceneDirector.ContinueGame()
    {
        sceneLoader.UnloadScene("ContinueScene");
        gameSceneManager.ContinueGame();
    }

    void IContinueSceneDirector.LoadMainScreen()
    {
        sceneLoader.UnloadScene("ContinueScene");
        gameSceneManager.AbortSession();
    }

    void IPlayFabSceneDirector.LoadGameFirstTime()
    {
        // Gameplay is requested before MainScene. The PlayFab scene is unloaded only after the
        // game scene has entered.
        LoadGameplaySceneFirstTime();
        LoadMainSceneFirstTime();
	}
    void OnEnable()
    {
        new PlayerData(false);
		dbsInitializer.Init();
        LoadPlayFabScene();
    }

    void LoadPlayFabScene()
    {
        PlayFabSceneManager.OnEnter += OnPlayFabSceneLoaded;
        sceneLoader.LoadSceneAdditive("PlayFabScene");
    }

    void OnPlayFabSceneLoaded(PlayFabSceneManager playFabSceneManager)
    {
        // Removing the handler first keeps it one-shot. Left subscribed, it would fire again on
        // any later entry of the same scene.
        PlayFabSceneManager.OnEnter -= OnPlayFabSceneLoaded;
        playFabSceneManager.Init(this);
    }

    void LoadMainSceneFirstTime()
    {
        MainSceneManager.OnEnter += OnMainSceneLoaded;
        sceneLoader.LoadSceneAdditive("MainScene");
    }

    void LoadGameplaySceneFirstTime()
    {
        GameSceneManager.OnEnter += OnGameSceneLoaded;
        sceneLoader.LoadSceneAdditive("GameScene");
    }

    void OnMainSceneLoaded(MainSceneManager mainSceneManager)
    {
        MainSceneManager.OnEnter -= OnMainSceneLoaded;
        // The two flags passed to Init depend on the entry path: (true, true, null) here, (true,
        // false, session info) from gameplay and (false, false, null) from the store.
        mainSceneManager.Init(this, true, true, null);
        this.mainSceneManager = mainSceneManager;
    }

    void OnGameSceneLoaded(GameSceneManager gameSceneManager)
    {
        GameSceneManager.OnEnter -= OnGameSceneLoaded;
        sceneLoader.UnloadScene("PlayFabScene");
        // Stored before Init, so any director call made during Init already finds the reference.
        this.gameSceneManager = gameSceneManager;
        this.gameSceneManager.Init(this);
    }

    void OnMainSceneLoadedFromGameplay(MainSceneManager mainSceneManager)
    {
        MainSceneManager.OnEnter -= OnMainSceneLoadedFromGameplay;
        // Passes the ended session's info, which depends on gameSceneManager from the first game
        // scene load.
        mainSceneManager.Init(this, true, false, gameSceneManager.GetSessionInfo());
        this.mainSceneManager = mainSceneManager;
    }

    void OnContinueSceneLoaded(ContinueSceneManager continueSceneManager)
    {
        ContinueSceneManager.OnEnter -= OnContinueSceneLoaded;
        continueSceneManager.Init(this, gameSceneManager.GetSessionInfo());
    }

    void OnStoreLoadedFromMain(StoreSceneManager storeSceneManager)
    {
        StoreSceneManager.OnEnter -= OnStoreLoadedFromMain;
        // MainScene is unloaded only once the store has entered, not when OpenStore is called.
        sceneLoader.UnloadScene("MainScene");
        storeSceneManager.Init(this);
    }

    void OnOptionsLoadedFromMain(OptionsSceneManager optionsSceneManager)
    {
        OptionsSceneManager.OnEnter -= OnOptionsLoadedFromMain;
        optionsSceneManager.Init(this);
        mainSceneManager.OnOptionsSceneEnter();
    }

    void OnVIPExplainLoadedFromMain(VIPExplainSceneManager vipExplainSceneManager)
    {
        VIPExplainSceneManager.OnEnter -= OnVIPExplainLoadedFromMain;
        vipExplainSceneManager.Init(this);
        mainSceneManager.OnVIPExplainSceneEnter();
    }

    void OnMainSceneLoadedFromStore(MainSceneManager mainSceneManager)
    {
        MainSceneManager.OnEnter -= OnMainSceneLoadedFromStore;
        sceneLoader.UnloadScene("StoreScene");
        // The game scene is told about the store exit before the new MainScene manager is
        // initialised.
        gameSceneManager.OnExitFromStore();
        mainSceneManager.Init(this, false, false, null);
        this.mainSceneManager = mainSceneManager;
    }

    void OnPrizeMachineSceneLoaded(PrizeMachineSceneManager prizeMachineSceneManager)
    {
        PrizeMachineSceneManager.OnEnter -= OnPrizeMachineSceneLoaded;
        sceneLoader.UnloadScene("StoreScene");
        prizeMachineSceneManager.Init(this);
    }

    void OnStoreSceneLoadedFromPrizeMachine(StoreSceneManager storeSceneManager)
    {
        StoreSceneManager.OnEnter -= OnStoreSceneLoadedFromPrizeMachine;
        sceneLoader.UnloadScene("PrizeMachineScene");
        storeSceneManager.Init(this);
    }
}
