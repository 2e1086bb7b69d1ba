/*
 * Starts the prize machine once Init supplies a director. When the machine reports a won
 * character, it unlocks it, plays the unlock sound, makes it the selected character, logs an
 * unlock event and returns to the store.
 */
using UnityEngine;
using SelbeDor;
using static SelbeDor.PlayerInfo.CharacterUnlocked;

public class PrizeMachineController : MonoBehaviour
{

    [SerializeField]
    private PrizeMachine prizeMachine;
    [SerializeField]
    private SceneRatioAdjuster ratioAdjuster;

    private IPrizeMachineSceneDirector director;

    public void Init(IPrizeMachineSceneDirector director)
    {
        this.director = director;
        ratioAdjuster.Init();
        prizeMachine.Init(OnPrizeMachineEnded);
        prizeMachine.StartPrizeMachine();
    }

    public void OnBackButtonClick()
    {
        director.BackToStore();
    }

    private void OnPrizeMachineEnded(CharacterType wonCharacter)
    {
        PlayerData.Instance.Unlock(wonCharacter);
        Singleton<SoundManager>.Instance.PlayMascotUnlocked();
        PlayerPrefsAdapter.SelectedCharacter = wonCharacter;
        // Reports the new unlocked count and total play time in whole minutes. For example, 90.6
        // minutes is logged as 91.
        CharacterUnlockedLabel.LogEvent(PlayerData.Instance.GetUnlockedCharactersCount(), Mathf.RoundToInt((float)PlayerPrefsAdapter.TotalGameplayTime.TotalMinutes));
        OnBackButtonClick();
    }
}
