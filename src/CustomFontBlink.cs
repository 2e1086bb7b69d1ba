/*
 * Cycles the top color of every target text through the color list while the component is enabled.
 * Enabling resets to the first color, applies it at once and starts a coroutine that advances one
 * color every timeSpan seconds; disabling stops that coroutine.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class CustomFontBlink : MonoBehaviour
{
  [SerializeField] private CustomFontText[] targets;
  [SerializeField] private Color[] colors;
  [SerializeField] private float timeSpan = .5f;
  private int currentIndex;

  private void OnEnable()
  {
    currentIndex = 0;
    if (targets != null && targets.Count() > 0)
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
      // The index wraps with the modulo: with 3 colors, index 2 becomes 3 and then 3 % 3 = 0.
      currentIndex++;
      currentIndex %= colors.Length;
      RefreshColor();
    }
  }

  private void RefreshColor()
  {
    if (targets != null)
    {
      foreach (var target in targets)
      {
        // All targets get the same color, and Refresh is called after each write.
        target.prop.topColor = colors[currentIndex];
        target.Refresh();
      }
    }
  }
}
