/*
 * Lets the player cycle the body, wear 1 and wear 2 colours of whichever character the
 * ISelectedCharacter source currently reports. Colour choices are stored per character in
 * PlayerData. After each change, the three button swatches are recoloured and the selected
 * visual's skin is refreshed. Init stores the source and shows the panel with its animation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Let user customize character colors. Each color overrides each character, just like picking up new color to change character color.
/// </summary>
public class CustomizationMenu : MonoBehaviour
{
    [SerializeField]
    private Image bodyButton;
    [SerializeField]
    private Image wear1Button;
    [SerializeField]
    private Image wear2Button;

    [SerializeField]
    private BaseCanvasAnimation animation;

    private ISelectedCharacter selectedCharacterItf;

    public void Init(ISelectedCharacter currentCharacterItf)
    {
        selectedCharacterItf = currentCharacterItf;
        ShowAndAnimate();
    }

    /// <summary>
    /// Reads the character from selectedCharacterItf rather than from the argument, so it can serve
    /// as an Action&lt;StoreCharacter&gt; callback.
    /// </summary>
    public void RefreshVisualModel(StoreCharacter storeCharacter)
    {
        RefreshVisualModel();
    }

    public void SetNextBodyColor()
    {
        SetNextColor(selectedCharacterItf.SelectedCharacterType, CharacterColors.BodyColor);
        RefreshVisualModel();
    }

    public void SetNextWear1Color()
    {
        SetNextColor(selectedCharacterItf.SelectedCharacterType, CharacterColors.Wear1Color);
        RefreshVisualModel();
    }

    public void SetNextWear2Color()
    {
        SetNextColor(selectedCharacterItf.SelectedCharacterType, CharacterColors.Wear2Color);
        RefreshVisualModel();
    }

    /// <summary>
    /// Only animates when the panel is not already active and enabled, so repeated calls do not
    /// restart the animation.
    /// </summary>
    public void Show()
    {
        if (!isActiveAndEnabled)
        {
            ShowAndAnimate();
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void ShowAndAnimate()
    {
        this.gameObject.SetActive(true);
        animation.Restart(true);
        animation.StartAnimation();
    }

    /// <summary>
    /// Advances the stored index and wraps it around. For example, index 2 with 3 colours becomes 3
    /// % 3 = 0. A colour count of zero would throw on the modulo.
    /// </summary>
    private void SetNextColor(CharacterType character, CharacterColors color)
    {
        int colorIndex = PlayerData.Instance.GetCharacterColorIndex(character, color);
        colorIndex++;
        int numberOfColors = CharacterColorsDB.Instance.GetColorsCount(character, color);
        colorIndex %= numberOfColors;
        PlayerData.Instance.SetCharacterColorIndex(character, color, colorIndex);
    }

    private void RefreshVisualModel()
    {
        bodyButton.color = CharacterColorsDB.Instance.GetCurrentColor(selectedCharacterItf.SelectedCharacterType, CharacterColors.BodyColor);
        wear1Button.color = CharacterColorsDB.Instance.GetCurrentColor(selectedCharacterItf.SelectedCharacterType, CharacterColors.Wear1Color);
        wear2Button.color = CharacterColorsDB.Instance.GetCurrentColor(selectedCharacterItf.SelectedCharacterType, CharacterColors.Wear2Color);
        // Passing true lets the skin component be found even on inactive children.
        // SelectedCharacterVisual must already be set.
        selectedCharacterItf.SelectedCharacterVisual.GetComponentInChildren<PlayerCharacterSkin>(true).Refresh();
    }
}
