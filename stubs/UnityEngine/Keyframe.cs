// Stand-in for Unity's Keyframe: one (time, value) point of an AnimationCurve.
using System;

namespace UnityEngine;

[Serializable]
public struct Keyframe
{
    public float time, value;

    public Keyframe(float time, float value) => (this.time, this.value) = (time, value);
}
