// Stand-in for Unity's Random (seeded, so the same sequence after each reset).
namespace UnityEngine;

public static class Random
{
    private static System.Random rng = new System.Random(0);

    public static float value => (float)rng.NextDouble();
    public static void InitState(int seed) => rng = new System.Random(seed);
    public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
}
