// Stand-in for Unity UI's Button: a Selectable that the player presses (see Selectable.HostPress).
namespace UnityEngine.UI;

public class Button : Selectable
{
}
