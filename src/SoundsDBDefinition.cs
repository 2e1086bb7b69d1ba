using UnityEngine;

// The clips the sound manager plays.
public class SoundsDBDefinition : ScriptableObject
{
    public AudioClip menuMusic, crowdMusic, ambient, mascotUnlocked, confetti, mascotFail;
}
