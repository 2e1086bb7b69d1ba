using System;
using UnityEngine;

// The continue screen after a crash: shows the run's score and either continues the run or ends it.
// A button hides the screen at once: its unload waits behind the held MainScene load.
public class ContinueSceneManager : MonoBehaviour
{
    public static event Action<ContinueSceneManager> OnEnter;

    [SerializeField]
    CustomFontText scoreValue;

    IContinueSceneDirector director;

    void Start()
    {
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    public void Init(IContinueSceneDirector director, ISessionInfo sessionInfo)
    {
        this.director = director;
        scoreValue.prop.textValue = sessionInfo.SessionScore.ToString();
        scoreValue.Refresh();
    }

    public void OnContinueButtonClick()
    {
        gameObject.SetActive(false);
        director.ContinueGame();
    }

    public void OnNoThanksButtonClick()
    {
        gameObject.SetActive(false);
        director.LoadMainScreen();
    }
}
