/*
 * Raises OnEnter with itself from Start, and passes Init, start, continue, abort, store exit and
 * session info straight to its serialized GameplayManager.
 */
using System;
using UnityEngine;

// The game scene's entry point: announces the scene and forwards the director's calls to the gameplay manager.
public class GameSceneManager : MonoBehaviour
{
    public static event Action<GameSceneManager> OnEnter;

    [SerializeField]
    GameplayManager gameplayManager;

    void Start()
    {
        if (OnEnter != null)
        {
            // Listeners get this instance at scene start and can then call Init and the other
            // methods on it.
            OnEnter(this);
        }
    }

    public void Init(IGameSceneDirector director)
    {
        gameplayManager.Init(director);
    }

    public void StartGame()
    {
        gameplayManager.StartGameWithAd();
    }

    public void ContinueGame()
    {
        gameplayManager.OnContinue();
    }

    public void AbortSession()
    {
        gameplayManager.AbortSession();
    }

    public void OnExitFromStore()
    {
        // The player's mascot is rebuilt after the store, since the selection may have changed
        // there.
        gameplayManager.RefreshPlayerCharacter();
    }

    public ISessionInfo GetSessionInfo()
    {
        return gameplayManager.GetSessionInfo();
    }
}
