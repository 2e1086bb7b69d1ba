using UnityEngine.UI;

// A Button that tells its look whether it is held down (IsHighlight) and whether it can be used.
public class ButtonWithStatesNoSounds : Button
{
    public bool IsHighlight { get { return IsPressed(); } }
}
