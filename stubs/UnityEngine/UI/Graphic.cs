// Stand-in for Unity UI's Graphic: colour and material of a UI element; nothing is drawn.
namespace UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class Graphic : MonoBehaviour
{
    private static readonly Material defaultMaterial = new Material { name = "Default UI Material" };
    [SerializeField] private Material m_Material;

    [field: SerializeField] public virtual Color color { get; set; } = Color.white;
    public virtual Material material { get => m_Material ?? defaultMaterial; set => m_Material = value; }
}
