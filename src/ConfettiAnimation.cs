/*
 * Activates the object and moves every child straight down at fallSpeed for duration seconds. It
 * then puts each child back at its start and deactivates the object.
 */
using System.Collections;
using UnityEngine;

// Shows the confetti pieces (children) falling for a while, then hides them back in place.
public class ConfettiAnimation : MonoBehaviour
{
    [SerializeField]
    private float duration = 2f;
    [SerializeField]
    private float fallSpeed = 600f;

    private Vector3[] starts;

    public void RunAnimation()
    {
        // Stopping a fall in progress leaves pieces low, but the saved starts make the new fall
        // begin from the first positions.
        StopAllCoroutines();
        gameObject.SetActive(true);
        StartCoroutine(Fall());
    }

    private IEnumerator Fall()
    {
        // Starts are recorded only once, on the first run, while every child still rests in place.
        if (starts == null)
        {
            starts = new Vector3[transform.childCount];
            for (int i = 0; i < starts.Length; i++)
            {
                starts[i] = transform.GetChild(i).localPosition;
            }
        }
        for (float time = 0; time < duration; time += Time.deltaTime)
        {
            for (int i = 0; i < starts.Length; i++)
            {
                // Scaled time is used, so e.g. with fallSpeed 600 a piece is 600 units below its
                // start after one second.
                transform.GetChild(i).localPosition = starts[i] + Vector3.down * fallSpeed * time;
            }
            yield return null;
        }
        for (int i = 0; i < starts.Length; i++)
        {
            transform.GetChild(i).localPosition = starts[i];
        }
        gameObject.SetActive(false);
    }
}
