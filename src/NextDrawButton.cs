/*
 * Switches between an affordable and an unaffordable look for the prize machine button, based on
 * coins. The button remembers the last price it was given. A click runs the supplied callback and
 * then deducts that price.
 */
using UnityEngine;
using System;

public class NextDrawButton : MonoBehaviour {

    private Action onPrizeMachineButtonClick;
    [SerializeField]
    private GameObject machineAvailable;
    [SerializeField]
    private GameObject machineNotAvailable;
    private int drawPrice;

    public void Init(int drawCost, Action onPrizeMachineButtonClick)
    {
        this.onPrizeMachineButtonClick = onPrizeMachineButtonClick;
        Refresh(drawCost);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Refresh(int drawCost)
    {
        drawPrice = drawCost;
        // Equal amounts count as affordable. For example, 200 coins against a price of 200 shows
        // the available look.
        if (PlayerData.Instance.GetCoinsCount() >= drawCost)
        {
            machineAvailable.SetActive(true);
            machineNotAvailable.SetActive(false);
        }
        else
        {
            machineAvailable.SetActive(false);
            machineNotAvailable.SetActive(true);
        }
    }

    public void OnPrizeMachineButtonClick()
    {
        onPrizeMachineButtonClick();
        // Uses drawPrice from the last Refresh or Init, not a freshly computed price.
        PlayerData.Instance.SetCoinsCount(PlayerData.Instance.GetCoinsCount() - drawPrice);
    }
}
