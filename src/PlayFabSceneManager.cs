using System;
using UnityEngine;

// The first scene: once entered it has the director load the game and main menu.
public class PlayFabSceneManager : MonoBehaviour
{
    public static event Action<PlayFabSceneManager> OnEnter;

    void Start()
    {
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    public void Init(IPlayFabSceneDirector director)
    {
        director.LoadGameFirstTime();
    }
}
