// Stand-in for Unity's Coroutine: a running IEnumerator with its nested enumerators and what it waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class Coroutine : YieldInstruction
{
    internal readonly MonoBehaviour owner;
    internal readonly Stack<IEnumerator> stack;
    internal bool done;
    internal int frame;
    internal double until;
    internal object wait;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine) => (this.owner, stack) = (owner, new Stack<IEnumerator>(new[] { routine }));
}
