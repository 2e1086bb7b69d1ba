/*
 * Moves the background to the back or front of its siblings and sets the matching color for the
 * main or options screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainSceneBackground : MonoBehaviour
{
  [SerializeField] private Image bg;
  [SerializeField] private Color mainSceneBG;
  [SerializeField] private Color OptionsSceneBG;

  public void SetAsMainSceneBG()
  {
    // The first sibling is drawn beneath later siblings in UI, so the background sits behind
    // everything.
    this.transform.SetAsFirstSibling();
    bg.color = mainSceneBG;
  }

  public void SetAsOptionsSceneBG()
  {
    // As the last sibling it draws over the main-scene content.
    this.transform.SetAsLastSibling();
    bg.color = OptionsSceneBG;
  }
}
