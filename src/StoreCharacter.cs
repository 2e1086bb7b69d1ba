using UnityEngine;

// One mascot shown in the store scroll; its skin is painted by a PlayerCharacterSkin below it.
public class StoreCharacter : MonoBehaviour
{
    public CharacterType Type { get; private set; }

    public void Init(CharacterType character)
    {
        Type = character;
        GetComponentInChildren<PlayerCharacterSkin>(true).Init(character);
    }
}
