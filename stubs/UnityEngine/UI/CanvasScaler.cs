// Stand-in for Unity UI's CanvasScaler: reference resolution and width/height match.
namespace UnityEngine.UI;

public class CanvasScaler : MonoBehaviour
{
    [field: SerializeField] public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
    [field: SerializeField] public float matchWidthOrHeight { get; set; }
}
