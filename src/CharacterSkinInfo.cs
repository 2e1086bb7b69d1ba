using System;
using UnityEngine;

// How one mascot is shown: its in-game name.
[Serializable]
public class CharacterSkinInfo
{
    [SerializeField] private CharacterType type;
    [SerializeField] private string inGameName;

    public CharacterType Type { get { return type; } }
    public string InGameName { get { return inGameName; } }
}
