/*
 * Runs the options screen: the back button, the sound toggle, restoring purchases with a loading
 * object, and the store rating link.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour {

    [SerializeField]
    private IOptionsSceneDirector director;

    [SerializeField]
    private SFXButton sfxButton;
    [SerializeField]
    private SceneRatioAdjuster ratioAdjuster;
    [SerializeField]
    private GameObject loading;

    public void Init(IOptionsSceneDirector director)
    {
        // Overrides any director assigned in the inspector with the one passed in.
        this.director = director;
        ratioAdjuster.Init();
        sfxButton.Init(PlayerPrefsAdapter.SFX);
    }

    public void OnBackButtonClick()
    {
        director.BackToMainScene();
    }

    public void OnSFXButtonClick()
    {
        // Flips the stored SFX flag, then redraws the button from the newly stored value.
        PlayerPrefsAdapter.SFX = !PlayerPrefsAdapter.SFX;
        sfxButton.Refresh(PlayerPrefsAdapter.SFX);
    }

    public void OnRestoreButtonClick()
    {
        IAPManager iapManager = IAPManager.GetInstance();
        iapManager.SetLoadingObject(loading);
        iapManager.RestorePurchases();
    }

    public void OnRateUsButtonClick()
    {
        Application.OpenURL("market://details?id=com.telrenex.mascotdunks");
    }

}
