// Stand-in for Unity's RequireComponent: AddComponent adds the named component first.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type requiredComponent) => type = requiredComponent; }
