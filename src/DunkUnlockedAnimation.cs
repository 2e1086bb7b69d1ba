/*
 * Plays the dunk-unlocked sequence. It writes the dunk name into every text, starts each canvas
 * animation and the confetti, and fades the play button in after a delay.
 */
using UnityEngine;
using System.Collections;

public class DunkUnlockedAnimation : MonoBehaviour
{
  [SerializeField] private BaseCanvasAnimation[] animations;
  [SerializeField] private CustomFontText[] texts;
  [SerializeField] private ConfettiAnimation confettiAnimation;
  //play button
  [SerializeField] private CanvasGroup playButton;
  [SerializeField] private float alphaDelay = 1.0f;
  [SerializeField] private float alphaDuration = 0.5f;

  public void Init()
  {
    foreach (var animation in animations)
    {
      animation.Init();
    }
  }

  public void RunAnimation(string dunkName)
  {
    // The fade runs as its own coroutine, so the rest of the sequence starts in the same frame.
    StartCoroutine(PlayButtonCor());

    foreach (var text in texts)
    {
      text.prop.textValue = dunkName;
      text.Refresh();
    }

    foreach (var animation in animations)
    {
      animation.StartAnimation();
    }

    confettiAnimation.RunAnimation();
  }

  IEnumerator PlayButtonCor()
  {
    playButton.alpha = 0.0f;
    yield return new WaitForSeconds(alphaDelay);
    float timer = 0.0f;
    // Progress grows by deltaTime / alphaDuration each frame: with alphaDuration 0.5 it goes from
    // 0 to 1 in about half a second.
    while (timer <= 1.0f)
    {
      playButton.alpha = timer;
      timer += Time.deltaTime / alphaDuration;
      yield return null;
    }
    // The loop exits once progress passes 1, and the last alpha it wrote may be below 1, so full
    // opacity is set here.
    playButton.alpha = 1.0f;
  }
}
