// Stand-in for Unity's Header: an inspector hint with no effect here.
using System;

namespace UnityEngine;

public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
