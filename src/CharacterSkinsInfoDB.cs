using System.Collections.Generic;
using UnityEngine;

// The skin info (in-game name) of every mascot.
public class CharacterSkinsInfoDB : ScriptableObject
{
    public static CharacterSkinsInfoDB Instance { get; set; }

    [SerializeField] private List<CharacterSkinInfo> skins;

    public CharacterSkinInfo GetSkinInfo(CharacterType character)
    {
        return skins.Find(x => x.Type == character);
    }
}
