/*
 * Shows the EULA panel until the player accepts it. Acceptance is stored in PlayerPrefs. Closing
 * the panel, at start or on accept, also starts a ranking-service login.
 */
using System;
using UnityEngine;

public class EULAManager : MonoBehaviour
{
  [SerializeField] private GameObject holder;
  [SerializeField] private string eulaLink;

  private void Start()
  {
    // A stored RUN_START_TIMES key counts as acceptance, so players with that key already saved
    // never see the panel.
    if (PlayerPrefs.HasKey("RUN_START_TIMES"))
    {
      WasEulaAccepted = true;
    }

    if(WasEulaAccepted)
    {
      CloseEULA();
    }
    else
    {
      holder.SetActive(true);
    }
  }

  public void OnAcceptButtonClicked()
  {
    WasEulaAccepted = true;
    CloseEULA();
  }

  public void OnReadEULAClicked()
  {
    Application.OpenURL(eulaLink);
  }

  private void CloseEULA()
  {
    holder.SetActive(false);
    Singleton<CrimsonPlugins.RankingCloudAdapter>.Instance.p_rankingInstance.Login();
  }

  private bool WasEulaAccepted
  {
    get
    {
      // The flag is saved as 0 or 1. A missing key reads as 0, which means not accepted.
      return Convert.ToBoolean(PlayerPrefs.GetInt("EULA_ACCEPTATION", 0));
    }
    set
    {
      PlayerPrefs.SetInt("EULA_ACCEPTATION", Convert.ToInt32(value));
    }
  }
}
