using UnityEngine;

public class NoAdsButton : MonoBehaviour {

    [SerializeField]
    private GameObject loading;

    /// <summary>
    /// Shows the loading object while the store answers, and buys NoAds.
    /// </summary>
    public void OnNoAdsButtonClick()
    {
        IAPManager iapManager = IAPManager.GetInstance();
        IAPManager.OnPurchased += OnInAppPurchased;
        iapManager.SetLoadingObject(loading);
        iapManager.BuyProduct(IAPs.NoAds);
    }

    /// <summary>
    /// Unsubscribes after the first purchase; IAPGameImplementation logs each purchase once, under
    /// its own product name.
    /// </summary>
    private void OnInAppPurchased()
    {
        IAPManager.OnPurchased -= OnInAppPurchased;
    }

    /// <summary>
    /// Also unsubscribes when disabled, so a static event never keeps a reference to a dead
    /// component.
    /// </summary>
    void OnDisable()
    {
        IAPManager.OnPurchased -= OnInAppPurchased;
    }
}
