using UnityEngine;

// Material and highlight colour shared by images that follow a button's state.
public class ImageFromButtonAdjusterDefinition : ScriptableObject
{
    [SerializeField] private Material material;
    [SerializeField] private Color highlightColor;

    public Material GetMaterial()
    {
        return material;
    }

    public Color GetHighlightColor()
    {
        return highlightColor;
    }
}
