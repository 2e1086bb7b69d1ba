// Stand-in for Unity's CanvasGroup: the alpha of a UI subtree (nothing is drawn).
namespace UnityEngine;

public sealed class CanvasGroup : Behaviour
{
    [field: SerializeField] public float alpha { get; set; } = 1f;
}
