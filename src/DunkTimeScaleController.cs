using System;
using UnityEngine;

// Slows time as the dunk factor rises and restores it when the player lands; outside play the pause owns time.
public class DunkTimeScaleController : MonoBehaviour
{
    [SerializeField]
    private float minTimeScale = 0.5f;

    private Func<float> getDunkFactor;
    private bool slowed;

    public void Init(Transform player, Func<float> getDunkFactor, Func<PlayerState> getState, SessionInfo sessionInfo)
    {
        this.getDunkFactor = getDunkFactor;
    }

    void Update()
    {
        if (!GameplayManager.isInGameplay)
        {
            return;
        }
        float factor = getDunkFactor();
        if (factor > 0)
        {
            Time.timeScale = Mathf.Lerp(1, minTimeScale, factor * factor);
            slowed = true;
        }
        else if (slowed)
        {
            Time.timeScale = 1;
            slowed = false;
        }
    }
}
