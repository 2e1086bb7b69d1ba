// Stand-in for Unity's Texture2D: a blank image of the given size.
namespace UnityEngine;

public sealed class Texture2D : Texture
{
    public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
}
