// Stand-in for Unity's script attributes (serialization and inspector hints; only RequireComponent has an effect).
using System;

namespace UnityEngine;

public sealed class SerializeField : Attribute { }

public sealed class HideInInspector : Attribute { }

public sealed class ExecuteInEditMode : Attribute { }

public sealed class DisallowMultipleComponent : Attribute { }

public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8f) { } }

public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines = 3, int maxLines = 3) { } }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type requiredComponent) => type = requiredComponent; }

public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
