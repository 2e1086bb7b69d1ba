using System.Collections;
using UnityEngine;

// Helpers shared by gameplay and analytics: unscaled waits, smoothed time scale, analytics day order.
public static class CommonMethods
{
    const float TIME_SCALE_SMOOTH_DURATION = 0.2f;

    public static IEnumerator WaitForUnscaledSeconds(float seconds)
    {
        float end = Time.unscaledTime + seconds;
        while (Time.unscaledTime < end)
        {
            yield return null;
        }
    }

    /// <summary>Runs on the app's time counter, which lives for the whole app. A later call ends later, so it wins.</summary>
    public static void SetTimeScaleSmoothed(float timeScale)
    {
        AppTimeCounter.Instance.StartCoroutine(SetTimeScaleSmoothedCor(timeScale));
    }

    static IEnumerator SetTimeScaleSmoothedCor(float timeScale)
    {
        float start = Time.timeScale;
        float elapsed = 0;
        while (elapsed < TIME_SCALE_SMOOTH_DURATION)
        {
            Time.timeScale = Mathf.Lerp(start, timeScale, elapsed / TIME_SCALE_SMOOTH_DURATION);
            yield return null;
            elapsed += Time.unscaledDeltaTime;
        }
        Time.timeScale = timeScale;
    }

    public static string GetSelbeDorOrder(int days)
    {
        return "Day-" + days;
    }
}
