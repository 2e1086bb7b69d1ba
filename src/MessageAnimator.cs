/*
 * On start, waits one second, then moves the message along local x by the curve value over one
 * second. Afterward it snaps the message back to the origin.
 */
using UnityEngine;
using System.Collections;

public class MessageAnimator : MonoBehaviour
{
  public AnimationCurve animCurve;

  public Transform msgTr;

  void Start()
  {
    StartCoroutine(AnimateMsgWithDuration(1));
  }

  IEnumerator AnimateMsgWithDuration(float duration)
  {
    yield return new WaitForSeconds(1);

    float elapsedTime = 0;

    while (elapsedTime < 1)
    {
      // Progress is normalized by duration, so the curve is sampled over 0 to 1 whatever the
      // duration is.
      elapsedTime += Time.deltaTime / duration;

      msgTr.localPosition = Vector3.right * animCurve.Evaluate(elapsedTime);
      yield return 0;
    }

    // The last sample may overshoot 1, so the final position is set to zero.
    msgTr.localPosition = Vector3.zero;
  }
}
