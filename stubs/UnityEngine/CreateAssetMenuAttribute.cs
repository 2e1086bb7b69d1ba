// Stand-in for Unity's CreateAssetMenu: an editor hint with no effect here.
using System;

namespace UnityEngine;

public sealed class CreateAssetMenuAttribute : Attribute { }
