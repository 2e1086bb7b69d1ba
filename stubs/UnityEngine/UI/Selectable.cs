// Stand-in for Unity UI's Selectable: interactable state and pointer press (tests press with HostPress, not Unity API).
namespace UnityEngine.UI;

public class Selectable : MonoBehaviour
{
    private bool pointerDown;

    [field: SerializeField] public bool interactable { get; set; } = true;

    public virtual bool IsInteractable() => interactable;

    protected bool IsPressed() => pointerDown && isActiveAndEnabled && IsInteractable();

    public void HostPress(bool down) => pointerDown = down;
}
