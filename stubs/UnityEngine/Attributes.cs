// Stand-in for Unity's script attributes (serialization and inspector hints; only RequireComponent has an effect).
using System;

namespace UnityEngine;

public sealed class SerializeField : Attribute { }

public sealed class ExecuteInEditMode : Attribute { }

public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type requiredComponent) => type = requiredComponent; }

public sealed class CreateAssetMenuAttribute : Attribute { }
