/*
 * Mirrors a button's state on this Image's own material copy, sending a highlight colour and a
 * grayscale flag to the shader every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ImageFromButtonAdjuster : MonoBehaviour
{

    [SerializeField]
    private ButtonWithStatesNoSounds button;

    private ImageFromButtonAdjusterDefinition def;

    void Awake()
    {
        def = DBProvider.GetImageFromButtonAdjusterDefinition();
        Image image = GetComponent<Image>();
        image.material = new Material(def.GetMaterial());
    }
    void Update()
    {
        Material material = GetComponent<Image>().material;
        // Highlight is shown only while the button is interactable, and a button that is not
        // interactable sets grayscale to 1.
        material.SetColor("_HighlightColor", button.IsInteractable() && button.IsHighlight ? def.GetHighlightColor() : Color.black);
        material.SetFloat("_Grayscale", button.IsInteractable() ? 0 : 1);
    }
}
