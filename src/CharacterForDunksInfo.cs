/*
 * Shows how close the player is to unlocking the selected character with dunks: a "count/needed"
 * label, a fill bar, and either an available panel or a not-available panel that shows the needed
 * score. Refresh reads the stored dunk count and asks CharactersInfoDB for the price on each call.
 * Init must run before the claim button is used, because claiming unlocks the scroll's selected
 * character and then refreshes that scroll.
 */
using UnityEngine.UI;
using UnityEngine;
public class CharacterForDunksInfo : MonoBehaviour
{
    private const string DUNKS_COUNT_FORMAT = "{0}/{1}";
    private const string DUNKS_COUNT_INFO_FORMAT = "SCORE {0}";

    [SerializeField]
    private GameObject notAvailableCharacterInfo;
    [SerializeField]
    private GameObject availableCharacterInfo;

    [SerializeField]
    private CustomFontText dunksCountText;
    [SerializeField]
    private CustomFontText dunksCountInfoText;
    [SerializeField]
    private Image progressbar;

    private CharactersScrollItf scroll;

    public void Init(CharactersScrollItf scroll)
    {
        this.scroll = scroll;
    }

    public void Refresh(CharacterType selectedCharacter)
    {
        dunksCountText.prop.textValue = string.Format(DUNKS_COUNT_FORMAT, PlayerPrefsAdapter.DunksCountForCharactersUnlocking, GetNeededDunksFor(selectedCharacter));
        dunksCountText.Refresh();
        // The fill is clamped to the range 0.01 to 1. For example, 30 of 120 dunks gives 0.25, 0
        // dunks still shows a sliver at 0.01, and 150 of 120 stops at 1.
        progressbar.fillAmount = Mathf.Clamp((float)PlayerPrefsAdapter.DunksCountForCharactersUnlocking / GetNeededDunksFor(selectedCharacter), 0.01f, 1.0f);
        // Having exactly the needed count already counts as available.
        if (GetNeededDunksFor(selectedCharacter) <= PlayerPrefsAdapter.DunksCountForCharactersUnlocking)
        {
            availableCharacterInfo.SetActive(true);
            notAvailableCharacterInfo.SetActive(false);
        }
        else
        {
            availableCharacterInfo.SetActive(false);
            notAvailableCharacterInfo.SetActive(true);

            dunksCountInfoText.prop.textValue = string.Format(DUNKS_COUNT_INFO_FORMAT, GetNeededDunksFor(selectedCharacter));
            dunksCountInfoText.Refresh();
        }
    }

    public void OnClaimButtonClicked()
    {
        PlayerData.Instance.Unlock(scroll.SelectedCharacterType);
        scroll.Refresh();
    }

    private int GetNeededDunksFor(CharacterType character)
    {
        return CharactersInfoDB.Instance.GetCharacterPriceInDunksFor(character);
    }
}
