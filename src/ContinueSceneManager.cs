using System;
using UnityEngine;

// The continue screen after a crash: shows the run's score and either continues the run or ends it.
public class ContinueSceneManager : MonoBehaviour
{
    public static event Action<ContinueSceneManager> OnEnter;

    [SerializeField]
    CustomFontText scoreValue;

    IContinueSceneDirector director;

    void Start()
    {
        if (OnEnter != null) OnEnter(this);
    }

    public void Init(IContinueSceneDirector director, ISessionInfo sessionInfo)
    {
        this.director = director;
        scoreValue.prop.textValue = sessionInfo.SessionScore.ToString();
        scoreValue.Refresh();
    }

    public void OnContinueButtonClick()
    {
        director.ContinueGame();
    }

    public void OnNoThanksButtonClick()
    {
        director.LoadMainScreen();
    }
}
