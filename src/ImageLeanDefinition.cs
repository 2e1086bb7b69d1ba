using UnityEngine;

// Material and lean shared by slanted images.
public class ImageLeanDefinition : ScriptableObject
{
    [SerializeField] private Material material;
    [SerializeField] private Vector2 leanFactor;

    public Vector2 LeanFactor { get { return leanFactor; } set { leanFactor = value; } }

    public Material GetMaterial()
    {
        return material;
    }
}
