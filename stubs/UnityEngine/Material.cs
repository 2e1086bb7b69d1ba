// Stand-in for Unity's Material: named float and colour values, nothing rendered.
using System.Collections.Generic;

namespace UnityEngine;

public class Material : Object
{
    private readonly Dictionary<string, object> values = new();

    internal Material() { }

    public Material(Material source)
    {
        name = source.name;
        values = new Dictionary<string, object>(source.values);
    }

    public void SetFloat(string name, float value) => values[name] = value;
    public float GetFloat(string name) => values.TryGetValue(name, out object v) ? (float)v : 0f;
    public void SetColor(string name, Color value) => values[name] = value;
    public Color GetColor(string name) => values.TryGetValue(name, out object v) ? (Color)v : Color.white;
}
