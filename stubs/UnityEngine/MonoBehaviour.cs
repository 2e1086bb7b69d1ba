// Stand-in for Unity's MonoBehaviour: receives messages by name and runs coroutines.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started, isOn;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (!go.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
            return null;
        }
        Coroutine c = new Coroutine(this, routine);
        Engine.coroutines.Add(c);
        Engine.Step(c);
        return c;
    }

    public void StopCoroutine(Coroutine routine)
    {
        if (routine != null) routine.done = true;
    }

    public void StopAllCoroutines() => Engine.coroutines.ForEach(c => c.done |= c.owner == this);
}
