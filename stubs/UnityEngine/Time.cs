// Stand-in for Unity's Time: frame times, scaled by timeScale.
namespace UnityEngine;

public static class Time
{
    internal static double now, unscaledNow;

    public static float timeScale { get; set; } = 1f;
    public static float unscaledDeltaTime { get; private set; }
    /// <summary>
    /// Unlike Unity, no maximumDeltaTime cap is applied.
    /// </summary>
    public static float deltaTime => unscaledDeltaTime * timeScale;
    public static float unscaledTime => (float)unscaledNow;

    internal static void Advance(float dt) => (unscaledDeltaTime, now, unscaledNow) = (dt, now + dt * timeScale, unscaledNow + dt);
    internal static void Reset() => (now, unscaledNow, unscaledDeltaTime, timeScale) = (0, 0, 0, 1);
}
