// Stand-in for Unity UI's Image: shows a sprite (kept, not drawn), with fill amount.
namespace UnityEngine.UI;

public class Image : MaskableGraphic
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    [SerializeField] private float m_FillAmount = 1f;

    [field: SerializeField] public Sprite sprite { get; set; }
    [field: SerializeField] public Type type { get; set; }
    [field: SerializeField] public bool preserveAspect { get; set; }
    public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

    public void SetNativeSize()
    {
        if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
    }
}
