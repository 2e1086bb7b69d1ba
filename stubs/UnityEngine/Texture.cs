// Stand-in for Unity's Texture: a blank image with a name and a size.
namespace UnityEngine;

public class Texture : Object
{
    public virtual int width { get; set; }
    public virtual int height { get; set; }
}
