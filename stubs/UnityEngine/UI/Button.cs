// Stand-in for Unity UI's Button: a Selectable that the player presses (tests press it with Selectable.HostPress).
namespace UnityEngine.UI;

public class Button : Selectable
{
}
