// Stand-in for Unity UI's Image: shows a sprite (kept, not drawn), with fill amount.
namespace UnityEngine.UI;

public class Image : MaskableGraphic
{
    [SerializeField] private float m_FillAmount = 1f;

    [field: SerializeField] public Sprite sprite { get; set; }
    public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
}
