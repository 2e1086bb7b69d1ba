/*
 * Plays the upper menu's enter and exit animations and calls back when the exit animation ends.
 */
using UnityEngine;
using System;

public class MainSceneUpperMenuAnimation : MonoBehaviour
{
  [SerializeField] private BaseCanvasAnimation enterAnimation;
  [SerializeField] private BaseCanvasAnimation exitAnimation;
  private Action onExitAnimationEnd;

  public void Init()
  {
    // Init must run before Exit, or the exit animation's end never reaches the stored callback.
    exitAnimation.OnAnimationEnd += OnExitAnimationEnd;
  }

  public void Exit(Action onExitAnimationEnd)
  {
    exitAnimation.Init();
    // Turns off the enter animation's InvokeChildsAnimation flag before the exit starts.
    enterAnimation.InvokeChildsAnimation = false;
    // Only one callback is kept, so a second Exit before the first ends replaces it.
    this.onExitAnimationEnd = onExitAnimationEnd;
    exitAnimation.StartAnimation();
  }

  public void Enter()
  {
    enterAnimation.StartAnimation();
  }

  private void OnExitAnimationEnd()
  {
    onExitAnimationEnd();
  }
}
