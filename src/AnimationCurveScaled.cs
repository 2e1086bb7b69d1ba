using System;
using UnityEngine;

// An AnimationCurve set in the inspector.
[Serializable]
public class AnimationCurveScaled
{
    public AnimationCurve curve;

    /// <summary>Time of the last key.</summary>
    public float Duration
    {
        get { return curve.keys[curve.length - 1].time; }
    }

    public float Evaluate(float time)
    {
        return curve.Evaluate(time);
    }
}
