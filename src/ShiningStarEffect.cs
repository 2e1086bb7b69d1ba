/*
 * Pulses and spins an object along two curves in a repeating cycle. The start is delayed, and
 * there is a pause between cycles.
 */
using UnityEngine;

public class ShiningStarEffect : MonoBehaviour
{
    [SerializeField]
    private AnimationCurveScaled scaleCurve;
    [SerializeField]
    private AnimationCurveScaled rotationCurve;

    [SerializeField]
    private float animSpeed = 1;
    [SerializeField]
    private float spanBetween = 1;
    [SerializeField]
    private float delay;

    float phase;
    float startScale = 1;

    void Awake()
    {
        // The x scale is the base for uniform scaling, so non-uniform starting scales end up
        // uniform.
        startScale = transform.localScale.x;
        // A negative start phase holds the curves before 0 for delay/animSpeed seconds.
        phase = -delay;
    }

    void Update()
    {
        phase += Time.deltaTime * animSpeed;
        if (phase > 1)
        {
            // Wrapping to a negative phase adds the gap between cycles. For example, with
            // spanBetween 1, a phase of 1.02 becomes -0.98, which gives about 1/animSpeed seconds
            // before the next run.
            phase -= (1 + spanBetween);
        }

        transform.localScale = Vector3.one * startScale * scaleCurve.Evaluate(phase);
        float angle = rotationCurve.Evaluate(phase);
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }
}
