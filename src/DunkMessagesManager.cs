/*
 * Moves the message label onto the HUD canvas, shows a dunk name there, and hides it after
 * showTime unscaled seconds.
 */
using UnityEngine;

// Shows each dunk's name on the HUD canvas for showTime unscaled seconds.
public class DunkMessagesManager : MonoBehaviour
{
    [SerializeField]
    private CustomFontText message;
    [SerializeField]
    private float showTime = 1;

    private float hideTime;

    public void Init(Canvas hudCanvas)
    {
        // Passing false keeps the label's local position and size under the new parent.
        message.transform.SetParent(hudCanvas.transform, false);
        Restart();
    }

    public void Restart()
    {
        message.gameObject.SetActive(false);
    }

    public void Show(string dunkName)
    {
        message.gameObject.SetActive(true);
        message.prop.textValue = dunkName;
        message.Refresh();
        // A new dunk pushes the hide time back, so rapid dunks keep the label up.
        hideTime = Time.unscaledTime + showTime;
    }

    void Update()
    {
        if (message.gameObject.activeSelf && Time.unscaledTime >= hideTime)
        {
            message.gameObject.SetActive(false);
        }
    }
}
