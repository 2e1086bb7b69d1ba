// Stand-in for Unity's LayerMask: layer names to numbers (built-in ones fixed, others numbered on first use).
using System.Collections.Generic;

namespace UnityEngine;

public struct LayerMask
{
    private static readonly List<string> names = new List<string> { "Default", "", "", "", "", "UI", "", "", "Player" };

    public static int NameToLayer(string layerName)
    {
        if (!names.Contains(layerName)) names.Add(layerName);
        return names.IndexOf(layerName);
    }
}
