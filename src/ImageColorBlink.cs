/*
 * Cycles the color of the attached Image through a list every timeSpan seconds while the component
 * is enabled. Each enable looks up the Image again and restarts from the first color.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ImageColorBlink : MonoBehaviour
{
  [SerializeField] private Color[] colors;
  [SerializeField] private float timeSpan = .5f;
  private int currentIndex;
  private Image image;

  private void OnEnable()
  {
   image = GetComponent<Image>();
   currentIndex = 0;

   // Without an Image, no color is applied and no coroutine starts.
   if (image != null)
   {
     RefreshColor();
     StartCoroutine(ChangeColorCor());
   }
  }

  private void OnDisable()
  {
    StopAllCoroutines();
  }

  private IEnumerator ChangeColorCor()
  {
    while (true)
    {
      yield return new WaitForSeconds(timeSpan);
      currentIndex++;
      // The index wraps: with 2 colors it goes 0, 1, 0, 1.
      currentIndex %= colors.Length;
      RefreshColor();
    }
  }

  private void RefreshColor()
  {
    if (image != null)
    {
      image.color = colors[currentIndex];
    }
  }
}
