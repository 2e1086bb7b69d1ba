/*
 * Fills the coins, best-score and last-score texts, then raises OnRefresh so listeners can update
 * as well.
 */
using UnityEngine;
using System;

public class MainSceneScoreAndCoins : MonoBehaviour
{
  [SerializeField] private CustomFontText coinsValue;
  [SerializeField] private CustomFontText highScoreValue;
  [SerializeField] private CustomFontText lastScoreValue;

  /// <summary>
  /// Starts as an empty delegate, so Refresh can invoke it before anyone subscribes.
  /// </summary>
  public Action OnRefresh = () => {};
  /// <summary>
  /// Static, so the last score carries over between instances. It changes only when Init receives a
  /// session.
  /// </summary>
  private static int lastScore = 0;

  public void Init(ISessionInfo sessionInfo)
  {
    // Without a session, the last score shown is whatever an earlier session left, or 0.
    if(sessionInfo != null)
    {
      lastScore = sessionInfo.SessionScore;
    }
    Refresh();
  }

  public void Refresh()
  {
    coinsValue.prop.textValue = PlayerData.Instance.GetCoinsCount().ToString();
    highScoreValue.prop.textValue = "BEST: " + PlayerData.Instance.GetRecordScore().ToString();
    lastScoreValue.prop.textValue = lastScore.ToString();
    
    coinsValue.Refresh();
    highScoreValue.Refresh();
    lastScoreValue.Refresh();

    if(OnRefresh != null)
    {
      OnRefresh();
    }
  }
}
