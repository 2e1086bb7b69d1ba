// Stand-in for Unity's UnityEvent<T0>: a one-argument UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events;

[Serializable]
public class UnityEvent<T0>
{
    private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

    public void AddListener(UnityAction<T0> call) => calls.Add(call);
    public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
    public void RemoveAllListeners() => calls.Clear();
    public void Invoke(T0 arg0) => Array.ForEach(calls.ToArray(), c => c(arg0));
}
