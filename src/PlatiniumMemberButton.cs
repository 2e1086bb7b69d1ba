/*
 * On click, it subscribes a handler to IAPManager.OnPurchased, gives IAPManager the loading object
 * and logs an error. The handler unsubscribes itself the next time the event fires.
 */
using UnityEngine;

public class PlatiniumMemberButton : MonoBehaviour
{

    [SerializeField]
    private GameObject loading;

    public void OnPlatiniumMemberButtonClick()
    {
        IAPManager iapManager = IAPManager.GetInstance();
        IAPManager.OnPurchased += OnInAppPurchased;
        iapManager.SetLoadingObject(loading);
        Debug.LogError("NOT CONNECTED TO IAP");
    }

    private void OnInAppPurchased()
    {
        IAPManager.OnPurchased -= OnInAppPurchased;
    }
}
