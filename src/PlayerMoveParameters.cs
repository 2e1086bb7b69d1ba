/*
 * Serializable tuning data for player movement: fall speed, a dunk start height curve, the first
 * jump curve, and jump curves with run speeds for each trampoline type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerMoveParameters {

    public float fallVelocity;
    /// <summary>
    /// A property rather than a field, so Unity's serializer skips it and it must be set at
    /// runtime.
    /// </summary>
    public float defaultYPosition { get; set; }
    public AnimationCurve dunkStartHeightCurve;
    public AnimationCurveScaled firstJumpCurve;
    public List<TrampolineJumpVelocityFactorInfo> trampolineJumpVelocityFactorInfos;
    public float firstJumpSuccessFactor = 0.4f;

}
[System.Serializable]
public class TrampolineJumpVelocityFactorInfo
{
    public TrampolineType type;
    public AnimationCurveScaled jumpCurve;
    public float runSpeed;
}
