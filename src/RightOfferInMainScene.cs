/*
 * Fills the main scene's right-side slot. The video gift is shown if it is ready; otherwise one
 * available simple offer is shown. Clicking an offer refreshes the score and coin display, hides
 * the current offers and picks another.
 */
using UnityEngine;
using System;

public class RightOfferInMainScene : MonoBehaviour {
    [SerializeField]
    private VideoGift videoGift;
    [SerializeField]
    private SimpleOffer[] simpleOffers;

    private Action refreshScoreAndCoins;

    private SimpleOffer choosedOffer;

    public void Init(Action refreshGUI, ISessionInfo sessionInfo)
    {
        refreshScoreAndCoins = refreshGUI;
        videoGift.Init(sessionInfo, false, refreshGUI, null);

        // Simple offers are only initialised when the video gift is not ready. If the gift is
        // shown, no offer has a click callback set.
        if (videoGift.IsReady)
        {
            videoGift.Show();
        }
        else
        {
            foreach (var simpleOffer in simpleOffers)
            {
                simpleOffer.Init(OnOfferClick);
            }
            ChooseAnySimpleOffer();
        }
    }

    /// <summary>
    /// Makes up to 10 random picks, then scans the array in order, so an available offer is always
    /// found if one exists. If none is available, it only logs an error, and choosedOffer is left
    /// as the last one checked.
    /// </summary>
    private void ChooseAnySimpleOffer()
    {
        bool wasFound = false;
        choosedOffer = null;
        for (int i = 0; i < 10; i++)
        {
            choosedOffer = simpleOffers.RandomElement();

            if (choosedOffer.IsAvailable)
            {
                wasFound = true;
                break;
            }
        }

        if (!wasFound)
        {
            for (int i = 0; i < simpleOffers.Length; i++)
            {
                choosedOffer = simpleOffers[i];
                if (choosedOffer.IsAvailable)
                {
                    wasFound = true;
                    break;
                }
            }
        }

        if (wasFound)
        {

            choosedOffer.Show();
        }
        else
        {
            Debug.LogError("All offers are not available!");
        }
    }

    private void OnOfferClick()
    {
        refreshScoreAndCoins();
        // The video gift is hidden after any offer click, even if it was never shown.
        videoGift.gameObject.SetActive(false);
        if (choosedOffer != null)
        {
            choosedOffer.Hide();
        }
        ChooseAnySimpleOffer();
    }
}
