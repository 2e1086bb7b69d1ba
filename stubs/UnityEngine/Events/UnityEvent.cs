// Stand-in for Unity's UnityEvent: listeners added at run time (Instantiate does not copy them).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events;

[Serializable]
public class UnityEvent
{
    private readonly List<UnityAction> calls = new();

    public void AddListener(UnityAction call) => calls.Add(call);
    public void RemoveListener(UnityAction call) => calls.Remove(call);
    public void RemoveAllListeners() => calls.Clear();
    public void Invoke() => Array.ForEach(calls.ToArray(), c => c());
}
