using UnityEngine;
using System;

/// <summary>
/// Not available at this momment. Possible app launch in future.
/// </summary>
public class Share : SimpleOffer
{
    /// <summary>
    /// Always available, so the offer picker can always fall back on it.
    /// </summary>
    public override bool IsAvailable { get { return true; } }

    /// <summary>
    /// Takes no action and keeps no callback, so clicking never rotates offers.
    /// </summary>
    public override void Init(Action onOfferClick)
    {
    }

    public void OnButtonClick()
    {
        Debug.LogWarning("Share intent here ");
    }
}
