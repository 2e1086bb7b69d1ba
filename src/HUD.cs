/*
 * Shows the coin count and the session score during play. Init subscribes to session data changes
 * and hides the HUD. Each change rewrites both texts.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
  [SerializeField] private CustomFontText coinsValue;
  [SerializeField] private CustomFontText scoreValue;

  public void Init()
  {
    // The handler stays subscribed while the HUD is hidden, so the texts keep updating.
    SessionInfo.OnSessionDataChanged += OnSessionDataChanged;
    Hide();
  }

  public void Hide()
  {
    gameObject.SetActive(false);
  }

  public void Show()
  {
    gameObject.SetActive(true);
  }

  private void OnSessionDataChanged(ISessionInfo sessionInfo)
  {
    // Coins come from PlayerData, not from the session info; only the score comes from the event
    // argument.
    coinsValue.prop.textValue = PlayerData.Instance.GetCoinsCount().ToString();
    scoreValue.prop.textValue = sessionInfo.SessionScore.ToString();

    coinsValue.Refresh();
    scoreValue.Refresh();
  }
}
