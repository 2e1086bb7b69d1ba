using System;
using UnityEngine;

// The prize machine scene's entry point: announces the scene and hands the director to its controller.
public class PrizeMachineSceneManager : MonoBehaviour
{
    public static event Action<PrizeMachineSceneManager> OnEnter;

    [SerializeField]
    PrizeMachineController prizeMachineController;

    void Start()
    {
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    public void Init(IPrizeMachineSceneDirector director)
    {
        prizeMachineController.Init(director);
    }
}
