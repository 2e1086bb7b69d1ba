using UnityEngine;
using System;

/// <summary>
/// Not available at this momment. Possible app launch in future. Rate me is available if
/// player didnt click rate me button.
/// In this momment we can't ask user rating manualy
/// </summary>
public class RateMe : SimpleOffer
{
    /// <summary>
    /// Stays offered until the button has been clicked once. The flag persists across sessions.
    /// </summary>
    public override bool IsAvailable { get { return !PlayerPrefsAdapter.WasRateMeClicked; } }

    /// <summary>
    /// Ignores the click callback, so clicking this offer never makes the main scene pick another
    /// offer.
    /// </summary>
    public override void Init(Action onOfferClick)
    {
        Debug.LogWarning("Rate me intent here");
    }

    public void OnButtonClick()
    {
        Debug.LogWarning("AppStore/GooglePlay open here !");
        PlayerPrefsAdapter.WasRateMeClicked = true;
    }
}
