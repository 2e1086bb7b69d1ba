// Stand-in for Unity's AudioClip: a named silent clip.
namespace UnityEngine;

public sealed class AudioClip : Object
{
}
