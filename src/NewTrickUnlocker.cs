/*
 * Runs the timed trick unlock in the upper menu. The wait for each trick comes from a list indexed
 * by how many dunks beyond the defaults are unlocked, and it may be replaced by remote data. The
 * last unlock time comes from PlayerPrefsAdapter. Update refreshes the countdown, progress bar and
 * right-side content each frame while timerWorking is true. A claimable trick stops the timer
 * until the claim's exit animation ends. A claim can come from the claim button or a rewarded
 * video, and after it unlocks the dunk it stores the time, animates and schedules a notification
 * for the next trick.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class NewTrickUnlocker : MonoBehaviour
{
  private const string TIME_TO_NEXT_TRICK_FORMAT = "{0}:{1:00}:{2:00}";
  private const string UNLOCKED_TRICKS_COUNT_FORMAT = "{0}/{1}";
  [SerializeField] private List<float> nextTrickUnlockTime;
  [SerializeField] private CustomFontText tricksAmountText;
  [SerializeField] private CustomFontText timeToNextTrickText;
  [SerializeField] private Image progressBarFill;
  [SerializeField] private GameObject newTricksSoon;
  [SerializeField] private GameObject timerSkin;
  [SerializeField] private CustomTextWithShadow dunkName;
  [SerializeField] private List<RightContent> rightContent;
  [SerializeField] private GameObject[] timerObjects;
  [SerializeField] private GameObject dunkReady;
  [SerializeField] private DunkUnlockedAnimation dunkUnlockedAnimation;

  private MainSceneUpperMenuAnimation animations;
  private DateTime lastTrickUnlockedTime;
  private TimeSpan TimeSpanToNextTrick {
    get
    {
      // Index = unlocked dunks − default dunks, clamped to the list. With 3 defaults and 5
      // unlocked, the wait is entry 2. Counts beyond the list reuse the last entry.
      return TimeSpan.FromMinutes(nextTrickUnlockTime[Mathf.Clamp(PlayerData.Instance.GetUnlockedDunksCount() - TricksDB.defaultDunks.Length, 0, nextTrickUnlockTime.Count - 1)]);
    }
  }
  private TimeSpan TimeElapsedFromLastTrickUnlocked { get { return DateTime.UtcNow - lastTrickUnlockedTime; } }
  /// <summary>
  /// Negative once the wait has passed.
  /// </summary>
  private TimeSpan TimeToNextTrick { get { return TimeSpanToNextTrick - TimeElapsedFromLastTrickUnlocked; } }
  private bool isNextTrickToUnlockDunk;
  private bool isRewardAdReady;
  /// <summary>
  /// Starts true so Update refreshes from the first frame. Claim and all-unlocked states set it
  /// false, and the end of the exit animation sets it true again.
  /// </summary>
  private bool timerWorking = true;

  public void Init(MainSceneUpperMenuAnimation animations)
  {
    this.animations = animations;
    dunkUnlockedAnimation.Init();
    var remoteTimes = new RemoteTimesToUnlockDunk();
    // Remote times replace the serialized list only when the remote data reports itself valid.
    if(remoteTimes.IsValid)
    {
      nextTrickUnlockTime = remoteTimes.Data;
    }

    // Reward-ad readiness is read here and on each claim only, not per frame.
    isRewardAdReady = CrimsonPlugins.AdAdapter.GetInstance().IsRewardAdReady();
    RefreshLocalLastTimeUnlockTime();
    Refresh();

    // The notification is scheduled once on the first Init. After that, only claims schedule it.
    if(!PlayerPrefsAdapter.NotificationSecondRun)
    {
      TryScheduleNotification();

      PlayerPrefsAdapter.NotificationSecondRun = true;
    }
  }

  public bool IsTimeToNextTrickUnlock()
  {
    return NormalizedTimeToNextDunk() <= 0 && !AreAllTricksUnlocked();
  }

  public float NormalizedTimeToNextDunk()
  {
    // InverseLerp clamps to [0, 1], so this goes from 1 right after an unlock down to 0 when the
    // wait is over. At 45 of 60 minutes elapsed, it returns 0.25.
    return 1.0f - Mathf.InverseLerp(0.0f, (float)TimeSpanToNextTrick.TotalSeconds, (float)TimeElapsedFromLastTrickUnlocked.TotalSeconds);
  }

  public void OnClaimButtonClick()
  {
    Singleton<SoundManager>.Instance.PlayConfetti();
    isRewardAdReady = CrimsonPlugins.AdAdapter.GetInstance().IsRewardAdReady();
    // The trick is read before unlocking, so its name is the one shown in the animation.
    var trickToUnlock = TricksDB.Instance.GetFirstNotUnlockedTrick();
    UnlockTrick(trickToUnlock);
    // The stored unlock time is written now, but the local field is reloaded only when the exit
    // animation ends.
    PlayerPrefsAdapter.LastTrickUnlockTime = DateTime.UtcNow;
    animations.Exit(OnExitAnimationEnd);
    dunkUnlockedAnimation.RunAnimation(trickToUnlock.DunkNameString);
    // The notification runs after UnlockTrick, so it uses the next trick and the interval for the
    // new unlock count.
    TryScheduleNotification();
  }

  public void OnVideoButtonClick()
  {
    if (!VIP.IsVIPAccount)
    {
      Singleton<SoundManager>.Instance.MuteMusicWhenMinimised();
      // The claim runs only when the callback reports the ad fully watched. Music is unmuted
      // either way.
      CrimsonPlugins.AdAdapter.GetInstance().ShowRewardAds(null, (bool wasFullWatched) =>
      {
        Singleton<SoundManager>.Instance.UnmuteMusicWhenMaximised();
        if (wasFullWatched)
          OnClaimButtonClick();
      });
      return;
    }

    // VIP accounts claim directly, without an ad.
    OnClaimButtonClick();
  }

  public void Show()
  {
    gameObject.SetActive(true);
  }

  public void Hide()
  {
    gameObject.SetActive(false);
  }

  private void Update()
  {
    if(timerWorking)
    {
      Refresh();
    }
  }

  private void TryScheduleNotification()
  {
    if(!AreAllTricksUnlocked())
    {
      var trickInfo = TricksDB.Instance.GetFirstNotUnlockedTrick();
      string message = PrepareDunkName(trickInfo.DunkNameString);
      Singleton<CrimsonPlugins.LocalNotificationAdapter>.Instance.ScheduleMascotNotification(message, (int)TimeSpanToNextTrick.TotalSeconds);
    }
  }

  private string PrepareDunkName(string dunkName)
  {
    // Lowercases the name, then applies ToUpper to the first character and to each character after
    // a space. "SKY HOOK" becomes "sky hook", then changes at index 0 and index 4.
    dunkName = dunkName.ToLower();
    var sb = new StringBuilder(dunkName);
    sb[0]= sb[0].ToUpper();
    // The loop stops one short of the end, so i + 1 always stays in range.
    for (int i = 0; i < sb.Length - 1; i++)
    {
      if (sb[i] == ' ')
        sb[i + 1] = sb[i + 1].ToUpper();
    }

    return sb.ToString();
  }

  private void OnExitAnimationEnd()
  {
    // The local time is reloaded after the animation, so the countdown restarts from the claim and
    // Update resumes.
    RefreshLocalLastTimeUnlockTime();
    timerWorking = true;
    animations.Enter();
  }

  private void ShowInRight(RightContentType type)
  {
    foreach (var content in rightContent)
    {
      // Only the holder whose type matches stays active.
      content.holder.SetActive(content.type == type);
      if(type == RightContentType.VideoButton && content.type == RightContentType.VideoButton)
      {
        content.holder.GetComponent<SkinSelectorVIP>().RefreshSkin();
      }
    }
    // The claim state swaps the timer objects for the dunk-ready marker; every other state shows
    // the timer.
    if (type == RightContentType.ClaimButton)
    {
      timerObjects.SetActive(false);
      dunkReady.SetActive(true);
    }
    else
    {
      timerObjects.SetActive(true);
      dunkReady.SetActive(false);
    }
  }

  private void UnlockTrick(TrickInfo trickInfo)
  {
    // Only DunkInfo tricks unlock anything; other trick types are ignored.
    if (trickInfo is DunkInfo)
    {
      var info = (DunkInfo)trickInfo;
      PlayerData.Instance.Unlock(info.Type);
    }
  }

  private void Refresh()
  {
    if(!AreAllTricksUnlocked())
    {
      var newTrickInfo = TricksDB.Instance.GetFirstNotUnlockedTrick();
      // A claimable trick stops per-frame refreshes and shows the claim button.
      if(IsTimeToNextTrickUnlock())
      {
        if (newTrickInfo != null)
        {
          timerWorking = false;
          ShowInRight(RightContentType.ClaimButton);
        }
        else
        {
          AllTricksUnlockedSkinActivate();
        }

      }
      else if (NormalizedTimeToNextDunk() < 0.5f && isRewardAdReady)
      {
        ShowInRight(RightContentType.VideoButton);
        timerWorking = true;
      }
      else
      {
        timerWorking = true;
        ShowInRight(RightContentType.UnlockedDunksCount);
      }
      RefreshTimerSkin(newTrickInfo);
    }
    else
    {
      AllTricksUnlockedSkinActivate();
    }

  }

  private void AllTricksUnlockedSkinActivate()
  {
    timerSkin.SetActive(false);
    newTricksSoon.SetActive(true);
    // Stops Update from calling Refresh again.
    timerWorking = false;
  }

  private void RefreshTimerSkin(TrickInfo newTrickInfo)
  {
    // Texts are rewritten only when active and changed, so Refresh is not called on them every
    // frame.
    if(tricksAmountText.isActiveAndEnabled && tricksAmountText.prop.textValue != GetUnlockedTricksAmountText())
    {
      tricksAmountText.prop.textValue = GetUnlockedTricksAmountText();
      tricksAmountText.Refresh();
    }
    if(timeToNextTrickText.isActiveAndEnabled && timeToNextTrickText.prop.textValue != GetTimeToNextTrickText())
    {
      timeToNextTrickText.prop.textValue = GetTimeToNextTrickText();
      timeToNextTrickText.Refresh();
    }
    if (dunkName.Text != newTrickInfo.DunkNameString)
    {
      dunkName.SetText(newTrickInfo.DunkNameString);
    }

    // Elapsed / wait: 30 of 120 minutes gives 0.25.
    progressBarFill.fillAmount = GetFillAmount();
  }

  private void RefreshLocalLastTimeUnlockTime()
  {
    lastTrickUnlockedTime = PlayerPrefsAdapter.LastTrickUnlockTime;
  }

  private bool AreAllTricksUnlocked()
  {
    return PlayerData.Instance.GetUnlockedDunksCount() >= TricksDB.Instance.GetTotalTricksCount();
  }

  private string GetTimeToNextTrickText()
  {
    var timeToNextTrick = TimeToNextTrick;
    // Each component is clamped to zero or more, so an overdue timer shows 0:00:00. Only the hours
    // component is used, so whole days do not appear.
    return string.Format(TIME_TO_NEXT_TRICK_FORMAT, GetClampedTime(timeToNextTrick.Hours), GetClampedTime(timeToNextTrick.Minutes), GetClampedTime(timeToNextTrick.Seconds));
  }

  private float GetClampedTime(int value)
  {
    return Mathf.Clamp(value, 0, float.MaxValue);
  }

  private string GetUnlockedTricksAmountText()
  {
    return string.Format(UNLOCKED_TRICKS_COUNT_FORMAT, PlayerData.Instance.GetUnlockedDunksCount(), TricksDB.Instance.GetTotalTricksCount());
  }

  private float GetFillAmount()
  {
    return (float)(TimeElapsedFromLastTrickUnlocked.TotalSeconds / TimeSpanToNextTrick.TotalSeconds);
  }

  private enum RightContentType
  {
    UnlockedDunksCount,
    ClaimButton,
    VideoButton
  }

  [Serializable]
  private class RightContent
  {
    public RightContentType type;
    public GameObject holder;
  }
}
