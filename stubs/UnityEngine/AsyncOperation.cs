// Stand-in for Unity's AsyncOperation: a scene load or unload that completes during a later frame.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class AsyncOperation : YieldInstruction
{
    internal string sceneName;
    internal LoadSceneMode mode;
    internal Scene.Data unload;

    public event Action<AsyncOperation> completed;

    public bool isDone { get; private set; }
    public float progress { get; internal set; }
    public bool allowSceneActivation { get; set; } = true;

    internal void Finish()
    {
        isDone = true;
        progress = 1f;
        completed?.Invoke(this);
    }
}
