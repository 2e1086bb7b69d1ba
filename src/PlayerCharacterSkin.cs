/*
 * Init stores the mascot type and paints it at once. Refresh reads all three colours from
 * CharacterColorsDB again, so calling it after a colour change repaints the mascot without a new
 * Init.
 */
using UnityEngine;
using UnityEngine.UI;

// Paints a mascot's body and two wear parts with its current colours from CharacterColorsDB.
public class PlayerCharacterSkin : MonoBehaviour
{
    [SerializeField]
    private Image body;
    [SerializeField]
    private Image wear1;
    [SerializeField]
    private Image wear2;

    private CharacterType character;

    public void Init(CharacterType character)
    {
        this.character = character;
        Refresh();
    }

    public void Refresh()
    {
        body.color = CharacterColorsDB.Instance.GetCurrentColor(character, CharacterColors.BodyColor);
        wear1.color = CharacterColorsDB.Instance.GetCurrentColor(character, CharacterColors.Wear1Color);
        wear2.color = CharacterColorsDB.Instance.GetCurrentColor(character, CharacterColors.Wear2Color);
    }
}
