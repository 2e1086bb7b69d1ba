using System;
using UnityEngine;

// An AnimationCurve stretched in time and value.
[Serializable]
public class AnimationCurveScaled
{
    public AnimationCurve curve;
    public float timeScale = 1;
    public float valueScale = 1;

    /// <summary>Time of the last key, scaled.</summary>
    public float Duration
    {
        get { return curve.keys[curve.length - 1].time * timeScale; }
    }

    public float Evaluate(float time)
    {
        return curve.Evaluate(time / timeScale) * valueScale;
    }
}
