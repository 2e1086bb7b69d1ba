/*
 * Decides whether the upper menu shows the video gift or the trick unlocker. A PlayerPrefs flag
 * flips each time the menu opens with a finished session, so returns from games alternate between
 * the two. A claimable trick or a first load always picks the unlocker.
 */
using System;
using UnityEngine;

public class MainSceneUpperMenu : MonoBehaviour
{
  [SerializeField] private NewTrickUnlocker trickUnlocker;
  [SerializeField] private VideoGift videoGift;
  [SerializeField] private MainSceneUpperMenuAnimation animations;

  private bool isTimeToVideoGift;
  private Action refreshGUI;

  public void Init(ISessionInfo sessionInfo, bool isFirstLoading, Action refreshGUI)
  {
    this.refreshGUI = refreshGUI;
    animations.Init();
    trickUnlocker.Init(animations);
    videoGift.Init(sessionInfo, isFirstLoading, OnVideoAdWatched, animations);

    if(sessionInfo != null)
    {
      // Only a menu entered with session info flips the flag. For example, after game 1 it becomes
      // true, after game 2 false.
      PlayerPrefsAdapter.IsVideoGiftTimeInMainMenu = !PlayerPrefsAdapter.IsVideoGiftTimeInMainMenu;
    }
    if(isFirstLoading || trickUnlocker.IsTimeToNextTrickUnlock())
    {
      // Forcing the flag off also affects the next flip, so the video gift comes at the next
      // return from a game.
      PlayerPrefsAdapter.IsVideoGiftTimeInMainMenu = false;
    }

    // All four conditions must hold for the video gift. Any other case shows the unlocker.
    if(videoGift.IsReady && PlayerPrefsAdapter.IsVideoGiftTimeInMainMenu && !trickUnlocker.IsTimeToNextTrickUnlock() && !isFirstLoading)
    {
      videoGift.Show();
      trickUnlocker.Hide();
    }
    else
    {
      trickUnlocker.Show();
      videoGift.Hide();
    }
  }

  private void OnVideoAdWatched()
  {
    // After the reward, the GUI refresh callback runs, the panel swaps back to the unlocker and
    // the enter animation plays.
    refreshGUI();
    trickUnlocker.Show();
    videoGift.Hide();
    animations.Enter();
  }
}
