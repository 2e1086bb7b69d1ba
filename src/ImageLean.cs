/*
 * Gives an Image its own lean material from a definition chosen by type. The lean factor is scaled
 * against the parent canvas scale. SetDefinitionLean runs the same scaling in reverse to write the
 * material's values back into the definition.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageLean : MonoBehaviour
{
  [SerializeField] private ImageLeanEnum type;
  /// <summary>
  /// The canvas x scale the definition's lean factors are written against.
  /// </summary>
  private const float REF_SCALE = 0.44875f;

  public enum ImageLeanEnum
  {
    Type1,
    Type2,
  }

  private Image image
  {
    get
    {
      return GetComponent<Image>();
    }
  }

  private void Start()
  {
    Refresh();
  }

  public void Refresh()
  {
    var def = DBProvider.GetImageLeanDefinition(type);
    // A new Material is built from the definition's material, so later SetFloat calls change only
    // this image's copy.
    image.material = new Material(def.GetMaterial());
    // The factor is multiplied by REF_SCALE / canvas scale. A canvas at 0.8975 (twice REF_SCALE)
    // halves the lean; one at REF_SCALE leaves it unchanged.
    image.material.SetFloat("_LeanX", def.LeanFactor.x * (REF_SCALE / GetComponentInParent<Canvas>().transform.localScale.x));
    image.material.SetFloat("_LeanY", def.LeanFactor.y * (REF_SCALE / GetComponentInParent<Canvas>().transform.localScale.x));
    image.material.SetFloat("_ScaleCounter", transform.lossyScale.x);
  }

  public void SetDefinitionLean()
  {
    var def = DBProvider.GetImageLeanDefinition(type);
    // Dividing by the same ratio undoes the scaling in Refresh, so a value read back from the
    // material becomes the factor stored in the definition.
    def.LeanFactor = new Vector2(image.material.GetFloat("_LeanX") / (REF_SCALE / GetComponentInParent<Canvas>().transform.localScale.x), image.material.GetFloat("_LeanY") / (REF_SCALE / GetComponentInParent<Canvas>().transform.localScale.x));
  }
}
