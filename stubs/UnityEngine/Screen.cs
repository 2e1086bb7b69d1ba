// Stand-in for Unity's Screen: a portrait phone screen of fixed size.
namespace UnityEngine;

public static class Screen
{
    public static int width { get; internal set; } = 1080;
    public static int height { get; internal set; } = 1920;
}
