/*
 * Raises the static OnEnter event from Start so that a listener can get hold of this scene's
 * manager and call Init. The other methods pass the Options and VIPExplain scenes' enter and exit
 * on to the menu controller unchanged.
 */
using System;
using UnityEngine;

// The main menu scene's entry point: announces the scene and forwards the director's calls to the menu controller.
public class MainSceneManager : MonoBehaviour
{
    public static event Action<MainSceneManager> OnEnter;

    [SerializeField]
    MainSceneController mainSceneController;

    void Start()
    {
        // With no subscriber the event is null and raising it would throw, so nothing would call
        // Init.
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    public void Init(IMainSceneDirector director, bool animateUI, bool isFirstLoading, ISessionInfo sessionInfo)
    {
        mainSceneController.Init(director, animateUI, isFirstLoading, sessionInfo);
    }

    public void OnOptionsSceneEnter()
    {
        mainSceneController.OnOptionsSceneEnter();
    }

    public void OnOptionsSceneExit()
    {
        mainSceneController.OnOptionsSceneExit();
    }

    public void OnVIPExplainSceneEnter()
    {
        mainSceneController.OnVIPExplainSceneEnter();
    }

    public void OnVIPExplainSceneExit()
    {
        mainSceneController.OnVIPExplainSceneExit();
    }
}
