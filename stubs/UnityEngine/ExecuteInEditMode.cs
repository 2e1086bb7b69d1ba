// Stand-in for Unity's ExecuteInEditMode: an editor hint with no effect here.
using System;

namespace UnityEngine;

public sealed class ExecuteInEditMode : Attribute { }
