/*
 * Pauses and resumes play around a pause screen. TurnOn shows the screen, disables player input,
 * clears GameplayManager.isInGameplay and eases time scale to 0. OnBackToGame reverses all of this
 * and re-enables IsPauseAvailable. OnAbortSession hides the screen and restores time scale only if
 * a pause was active. Init must run before TurnOnPause, which acts through the static instance
 * that Init records.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
    [SerializeField]
    private GameObject pauseScreen;

    private PlayerInput playerInput;

    private static bool IsPause = false;

    public static bool IsPauseAvailable
    {
        get;
        set;
    }

    private static PauseController instance;

    public void Init(PlayerInput playerInput)
    {
        pauseScreen.SetActive(false);

        instance = this;

        this.playerInput = playerInput;
    }

    public void OnBackToGame()
    {
        pauseScreen.SetActive(false);

        IsPause = false;
        IsPauseAvailable = true;

        playerInput.IsEnable = true;
        CommonMethods.SetTimeScaleSmoothed(1);
    }

    public void OnAbortSession()
    {
        pauseScreen.SetActive(false);
        if (IsPause)
        {
            IsPause = false;
            CommonMethods.SetTimeScaleSmoothed(1);
        }
    }

    public static void TurnOnPause()
    {
        instance.TurnOn();
    }

    void OnApplicationPause(bool pause)
    {
        if(IsPauseAvailable && pause && !Tutorial.IsTutorial)
        {
            TurnOn();
        }
    }

    private void TurnOn()
    {
        pauseScreen.SetActive(true);

        // Cleared here so that another application pause cannot call TurnOn again until
        // OnBackToGame sets it back.
        IsPauseAvailable = false;

        playerInput.IsEnable = false;
        GameplayManager.isInGameplay = false;
        IsPause = true;
        CommonMethods.SetTimeScaleSmoothed(0);
    }

    
}
