using System;
using UnityEngine;

// A trick that is a dunk the player can unlock.
[Serializable]
public class DunkInfo : TrickInfo
{
    [SerializeField] protected DunkType type;

    public DunkType Type { get { return type; } }
}
