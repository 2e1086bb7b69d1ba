// Stand-in for Unity UI's Text: a label's string (kept, not drawn).
namespace UnityEngine.UI;

public class Text : MaskableGraphic
{
    [field: SerializeField] public virtual string text { get; set; } = "";
}
