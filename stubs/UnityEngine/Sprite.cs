// Stand-in for Unity's Sprite: a blank placeholder over a Texture2D (Create takes the texture only).
namespace UnityEngine;

public sealed class Sprite : Object
{
    private Sprite(Texture2D texture) => (this.texture, name) = (texture, texture.name);

    public Texture2D texture { get; }

    public static Sprite Create(Texture2D texture) => new Sprite(texture);
}
