// Stand-in for Unity's Screen: a portrait phone screen of fixed size.
namespace UnityEngine;

public static class Screen
{
    public static int width { get; } = 1080;
    public static int height { get; } = 1920;
}
