// Stand-in for Unity's SerializeField: marks a private field that Unity saves and Instantiate copies.
using System;

namespace UnityEngine;

public sealed class SerializeField : Attribute { }
