// Stand-in for Unity UI's Selectable: interactable state and pointer press (the host presses with HostPress, not Unity API).
namespace UnityEngine.UI;

public class Selectable : MonoBehaviour
{
    private bool pointerDown;

    [field: SerializeField] public bool interactable { get; set; } = true;

    public virtual bool IsInteractable()
    {
        for (Transform t = transform; t != null; t = t.parent)
            if (t.GetComponent<CanvasGroup>() is CanvasGroup g && g.enabled && !g.interactable) return false;
        return interactable;
    }

    protected bool IsPressed() => pointerDown && isActiveAndEnabled && IsInteractable();

    public void HostPress(bool down) => pointerDown = down;
}
