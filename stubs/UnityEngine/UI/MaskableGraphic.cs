// Stand-in for Unity UI's MaskableGraphic: a Graphic that masks can clip.
namespace UnityEngine.UI;

public class MaskableGraphic : Graphic
{
}
