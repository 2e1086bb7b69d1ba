// Stand-in for Unity's CanvasGroup: alpha and interactivity for a UI subtree.
namespace UnityEngine;

public sealed class CanvasGroup : Behaviour
{
    [field: SerializeField] public float alpha { get; set; } = 1f;
    [field: SerializeField] public bool interactable { get; set; } = true;
}
