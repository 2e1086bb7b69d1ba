using System.Collections.Generic;
using UnityEngine;

// One palette per colour slot, shared by all mascots; a mascot's colour is the palette entry at its stored index.
public class CharacterColorsDB : ScriptableObject
{
    public static CharacterColorsDB Instance { get; set; }

    [SerializeField] private List<Color> bodyColors, wear1Colors, wear2Colors;

    public int GetColorsCount(CharacterType character, CharacterColors color)
    {
        return GetPalette(color).Count;
    }

    public Color GetCurrentColor(CharacterType character, CharacterColors color)
    {
        return GetPalette(color)[PlayerData.Instance.GetCharacterColorIndex(character, color)];
    }

    private List<Color> GetPalette(CharacterColors color)
    {
        return color == CharacterColors.BodyColor ? bodyColors : color == CharacterColors.Wear1Color ? wear1Colors : wear2Colors;
    }
}
