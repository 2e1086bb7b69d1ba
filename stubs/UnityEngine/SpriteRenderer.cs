// Stand-in for Unity's SpriteRenderer: holds the sprite and tint; nothing is drawn.
namespace UnityEngine;

public sealed class SpriteRenderer : Component
{
    [field: SerializeField] public Sprite sprite { get; set; }
    [field: SerializeField] public Color color { get; set; } = Color.white;
}
