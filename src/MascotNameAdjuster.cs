/*
 * Sets the store's name display for a character. Characters use the text name, except the
 * character CharactersInfoDB reports as the Lords of Gravity one, which uses an image instead. In
 * both cases, locked characters are drawn at 32% alpha and unlocked ones at full alpha. Refresh
 * does nothing for the character it last showed unless forced.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adjust mascot name in store to locked/unlocked state.
/// </summary>
public class MascotNameAdjuster : MonoBehaviour
{
    [SerializeField]
    private CustomFontText mascotName;
    [SerializeField]
    private Image lordsOfGravity;

    private CharacterType currentSelectedCharacter;

    /// <summary>
    /// The stored selection equals currentSelectedCharacter here, so the refresh must be forced to
    /// fill the label the first time.
    /// </summary>
    public void Init()
    {
        currentSelectedCharacter = PlayerPrefsAdapter.SelectedCharacter;
        Refresh(currentSelectedCharacter, true);
    }

    public void Refresh(CharacterType character, bool forceSpawn = false)
    {
        if (character != currentSelectedCharacter || forceSpawn)
        {
            // The name text is set even when the image is shown instead.
            mascotName.prop.textValue = CharacterSkinsInfoDB.Instance.GetSkinInfo(character).InGameName;
            currentSelectedCharacter = character;
            if (!PlayerData.Instance.IsCharacterUnlocked(character))
            {
                if (character != CharactersInfoDB.Instance.GetLordsOfGravityCharacter())
                {
                    lordsOfGravity.gameObject.SetActive(false);
                    mascotName.gameObject.SetActive(true);
                    // 32.0f / 100.0f gives an alpha of 0.32 for locked characters.
                    mascotName.prop.topColor = mascotName.prop.topColor.ChangeA(32.0f / 100.0f);  
                }
                else
                {
                    mascotName.gameObject.SetActive(false);
                    lordsOfGravity.gameObject.SetActive(true);
                    lordsOfGravity.color = lordsOfGravity.color.ChangeA(32.0f / 100.0f);
                }
            }
            else
            {
                if (character != CharactersInfoDB.Instance.GetLordsOfGravityCharacter())
                {
                    lordsOfGravity.gameObject.SetActive(false);
                    mascotName.gameObject.SetActive(true);
                    mascotName.prop.topColor = mascotName.prop.topColor.ChangeA(1);
                }
                else
                {
                    mascotName.gameObject.SetActive(false);
                    lordsOfGravity.gameObject.SetActive(true);
                    lordsOfGravity.color = lordsOfGravity.color.ChangeA(1);
                }
            }
            // The text component has to be refreshed for the prop changes to take effect.
            mascotName.Refresh();
        }
    }
}
