using System;
using System.Collections;
using UnityEngine;

// Moves a UI object from its rest position + offset to rest over duration;
// an exit animation plays the same backwards. At the end raises OnAnimationEnd, then starts its children.
public class BaseCanvasAnimation : MonoBehaviour
{
    [SerializeField]
    private float duration = 0.3f;
    [SerializeField]
    private Vector3 offset;
    [SerializeField]
    private bool exit;
    [SerializeField]
    private BaseCanvasAnimation[] childAnimations = new BaseCanvasAnimation[0];

    public event Action OnAnimationEnd;

    public bool InvokeChildsAnimation { get; set; } = true;

    private bool hasRest;
    private Vector3 restPosition;
    private Coroutine animationCoroutine;

    public void Init()
    {
        Restart(true);
    }

    /// <summary>Stops a running animation and shows its first (true) or last (false) frame, children too.</summary>
    public void Restart(bool atStart)
    {
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
            animationCoroutine = null;
        }
        Apply(atStart ? 0 : 1);
        if (InvokeChildsAnimation)
        {
            foreach (var child in childAnimations)
            {
                child.Restart(atStart);
            }
        }
    }

    public void StartAnimation()
    {
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
        }
        animationCoroutine = StartCoroutine(Animate());
    }

    private IEnumerator Animate()
    {
        for (float time = 0; time < duration; time += Time.unscaledDeltaTime)
        {
            Apply(time / duration);
            yield return null;
        }
        Apply(1);
        animationCoroutine = null;
        if (OnAnimationEnd != null)
        {
            OnAnimationEnd();
        }
        if (InvokeChildsAnimation)
        {
            foreach (var child in childAnimations)
            {
                child.StartAnimation();
            }
        }
    }

    private void Apply(float phase)
    {
        if (!hasRest)
        {
            hasRest = true;
            restPosition = transform.localPosition;
        }
        float shown = exit ? 1 - phase : phase;
        transform.localPosition = restPosition + offset * (1 - shown);
    }
}
