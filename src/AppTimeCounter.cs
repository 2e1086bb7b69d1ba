using System;
using UnityEngine;

// Counts time in the app, in the session and in gameplay (unscaled), and reports the session when the app is paused.
public class AppTimeCounter : MonoBehaviour
{
    public static AppTimeCounter Instance { get; private set; }

    double sessionSecondsFraction;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        float delta = Time.unscaledDeltaTime;
        TimeSpan span = TimeSpan.FromSeconds(delta);
        PlayerPrefsAdapter.TotalTimeInApp += span;
        if (GameplayManager.isInGameplay)
        {
            PlayerPrefsAdapter.TotalGameplayTime += span;
        }

        sessionSecondsFraction += delta;
        int wholeSeconds = (int)sessionSecondsFraction;
        if (wholeSeconds > 0)
        {
            PlayerPrefsAdapter.SessionTime += wholeSeconds;
            sessionSecondsFraction -= wholeSeconds;
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            GAHelper.Instance.ReportOnceASession();
        }
    }
}
