using System;
using UnityEngine;

// The options scene's entry point: announces the scene and hands the director to the options controller.
public class OptionsSceneManager : MonoBehaviour
{
    public static event Action<OptionsSceneManager> OnEnter;

    [SerializeField]
    OptionsController optionsController;

    void Start()
    {
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    public void Init(IOptionsSceneDirector director)
    {
        optionsController.Init(director);
    }
}
