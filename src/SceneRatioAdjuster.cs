using UnityEngine;
using UnityEngine.UI;

// Makes the canvas match the screen's width when the screen is narrower than the reference, else its height.
public class SceneRatioAdjuster : MonoBehaviour
{
    [SerializeField]
    private CanvasScaler canvasScaler;

    public void Init()
    {
        Vector2 reference = canvasScaler.referenceResolution;
        float screenRatio = (float)Screen.width / Screen.height;
        canvasScaler.matchWidthOrHeight = screenRatio < reference.x / reference.y ? 0 : 1;
    }
}
