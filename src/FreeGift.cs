/*
 * Runs a free coin gift on a cooldown. Init reads the last collection time and the number of gifts
 * collected from PlayerPrefsAdapter. Update then re-checks every frame and shows either the claim
 * button or a countdown. Claiming adds coins, stores the time and count, and runs Init again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FreeGift : MonoBehaviour
{
  [SerializeField] private int freeGiftValue;
  [SerializeField] private float[] nextGiftTimeInMinutes;
  [SerializeField] private GameObject timerSkin;
  [SerializeField] private GameObject buttonSkin;
  [SerializeField] private Text rewardValue;
  [SerializeField] private Text timerText;

  private int currentTimeIndex;
  private DateTime lastGiftCollectedTime;
  private float CurrentTimeToGift
  {
    get
    {
      // The interval depends on how many gifts have been collected. Init clamps the index, so
      // after the list runs out the last interval is reused.
      return nextGiftTimeInMinutes[currentTimeIndex];
    }
  }

  public void Init()
  {
    lastGiftCollectedTime = PlayerPrefsAdapter.DailyGiftCollectedTime;
    // For example, with intervals {5, 30, 60} and 7 gifts collected, the index clamps to 2, so the
    // wait is 60 minutes.
    currentTimeIndex = Mathf.Clamp(PlayerPrefsAdapter.FreeGiftsCollected, 0, nextGiftTimeInMinutes.Length - 1);
    Refresh();
  }

  public void OnRewardButtonClick()
  {
    PlayerData.Instance.SetCoinsCount(PlayerData.Instance.GetCoinsCount() + freeGiftValue);
    PlayerPrefsAdapter.DailyGiftCollectedTime = System.DateTime.UtcNow;
    PlayerPrefsAdapter.FreeGiftsCollected ++;
    // Init runs again so the new timestamp and the next interval take effect at once.
    Init();
  }

  private void Update()
  {
    Refresh();
  }

  private void Refresh()
  {
    if(IsFreeGiftAvailable())
    {
      buttonSkin.SetActive(true);
      timerSkin.SetActive(false);
      RefreshButtonSkin();
    }
    else
    {
      buttonSkin.SetActive(false);
      timerSkin.SetActive(true);
      RefreshTimer();
    }
  }

  private bool IsFreeGiftAvailable()
  {
    // Minutes since the last collection are compared with the current interval. At 60 minutes
    // elapsed on a 60-minute interval, the gift is available.
    return (DateTime.UtcNow - lastGiftCollectedTime).TotalMinutes >= CurrentTimeToGift;
  }

  private void RefreshButtonSkin()
  {
    rewardValue.text = freeGiftValue.ToString();
  }

  private void RefreshTimer()
  {
    timerText.text = GetTimeLeft();
  }

  private string GetTimeLeft()
  {
    var stringBuilder = new System.Text.StringBuilder();
    // Time left = last collection + interval − now. For example, collected 20 minutes ago on a
    // 60-minute interval leaves 40 minutes.
    var timeLeft = lastGiftCollectedTime - System.DateTime.UtcNow;
    timeLeft = timeLeft.Add(TimeSpan.FromMinutes(CurrentTimeToGift));
    // Whole hours, days included; 25h 5m left shows 25:05:00.
    stringBuilder.AppendFormat("{0}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
    return stringBuilder.ToString();
  }
}
