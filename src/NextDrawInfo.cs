/*
 * Holds the prize draw price list, taken from RemoteDrawPrice when that is valid, otherwise a
 * single 200. VIP accounts get every price halved. The current price is picked by how many mascots
 * are unlocked.
 */
using System.Collections.Generic;
using UnityEngine;

public class NextDrawInfo
{
    private const int DEFAULT_DRAW_PRICE = 200;

    private List<int> mascotPrices;

    public NextDrawInfo()
    {
        RemoteDrawPrice drawPrices = new RemoteDrawPrice();
        if (drawPrices.IsValid)
        {
            mascotPrices = drawPrices.Data;
        }
        else
        {
            mascotPrices = new List<int>();
            mascotPrices.Add(DEFAULT_DRAW_PRICE);
        }
        if (VIP.IsVIPAccount)
        {
            for (int i = 0; i < mascotPrices.Count; i++)
            {
                // Integer division rounds down. For example, 201 becomes 100.
                mascotPrices[i] = mascotPrices[i] / 2;
            }
        }
    }

    public int GetCurrentMascotPrice()
    {
        int unlockedMascots = CharactersInfoDB.Instance.GetUnlockedCharactersCount();
        // One unlocked mascot uses the first price. Zero unlocked mascots also clamp to the first
        // price. Having more unlocked mascots than listed prices keeps using the last price.
        return mascotPrices[Mathf.Clamp(unlockedMascots - 1, 0, mascotPrices.Count - 1)];
    }
}
