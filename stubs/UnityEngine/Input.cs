// Stand-in for Unity's Input: the mouse button (a tap) held down for one frame.
namespace UnityEngine;

public static class Input
{
    internal static bool pending, down;

    public static bool GetMouseButtonDown(int button) => down && button == 0;

    internal static void NextFrame() => (down, pending) = (pending, false);
}
