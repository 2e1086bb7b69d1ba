// Stand-in for Unity's AnimationCurve: evaluated linearly between keys, clamped at both ends.
using System;
using System.Collections.Generic;

namespace UnityEngine;

[Serializable]
public class AnimationCurve
{
    [SerializeField] private List<Keyframe> m_Curve = new();

    public AnimationCurve() { }

    public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

    public Keyframe[] keys
    {
        get => m_Curve.ToArray();
        set
        {
            m_Curve.Clear();
            Array.ForEach(value, k => AddKey(k.time, k.value));
        }
    }

    public int length => m_Curve.Count;

    public int AddKey(float time, float value)
    {
        int i = m_Curve.FindIndex(k => k.time >= time);
        if (i >= 0 && m_Curve[i].time == time) return -1;
        m_Curve.Insert(i < 0 ? i = m_Curve.Count : i, new Keyframe(time, value));
        return i;
    }

    public float Evaluate(float time)
    {
        int i = m_Curve.FindIndex(k => k.time >= time);
        if (i <= 0) return m_Curve.Count == 0 ? 0f : m_Curve[i < 0 ? m_Curve.Count - 1 : 0].value;
        Keyframe a = m_Curve[i - 1], b = m_Curve[i];
        // Unity interpolates between keys along their tangents, not linearly as here.
        return Mathf.Lerp(a.value, b.value, Mathf.InverseLerp(a.time, b.time, time));
    }
}
