/*
 * Bridges the CrimsonPlugins product manager to the game. It connects to the store, starts
 * purchases and restores, and turns store callbacks into game effects through
 * IAPGameImplementation. Awake caches the ProductManager and the static instance, and OnEnable
 * registers this object as observer for every product and for the store events. OnDisable removes
 * exactly the same registrations, and Start connects to the store. The optional loadingObject is
 * shown when a purchase or restore begins and hidden by the success, cancel, failure and
 * restore-end callbacks, while the restoring flag marks purchases reported during a restore.
 */
using System;
using System.Linq;
using UnityEngine;
using CrimsonPlugins.Internal.IAP;

public class IAPManager : MonoBehaviour, CrimsonPlugins.IProductEvents
{
    [Serializable]
    class IAPProduct
    {
        public IAPs iap;
        public string name;
    }

    [SerializeField]
    IAPGameImplementation iapGameImplementation;
    /// <summary>
    /// Set by the latest Awake. GetInstance returns null until one has run.
    /// </summary>
    static IAPManager instance;
    CrimsonPlugins.AdAdapter adAdapter;
    GameObject loadingObject;
    /// <summary>
    /// True from RestorePurchases until the store reports the restore as finished or failed.
    /// </summary>
    bool restoring = false;
    CrimsonPlugins.ProductManager productManager;

    /// <summary>
    /// Starts as an empty delegate, so OnPurchaseSuccessful can invoke it even with no subscribers.
    /// </summary>
    public static System.Action OnPurchased = () => { };
    static System.Action alm;

    private void Awake()
    {
        productManager = GetComponent<CrimsonPlugins.ProductManager>();
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    public static IAPManager GetInstance()
    {
        return instance;
    }

    public void SetLoadingObject(GameObject loadingObject)
    {
        this.loadingObject = loadingObject;
    }

    void OnEnable()
    {
        // Relies on productManager from Awake, which Unity runs before OnEnable on the same
        // object. Consumable and non-consumable item names are registered the same way.
        foreach (CrimsonPlugins.Internal.IAP.ProductModel.Item item in productManager.m_consumable.Concat(productManager.m_nonConsumable))
        {
            productManager.AddObserver(this, item.name); 
        }

        productManager.m_productStoreManager.OnConnectedToStoreEvent += OnConnectedToStore;
        productManager.m_productStoreManager.OnPurchaseCancelledEvent += OnPurchaseCancelled;
        productManager.m_productStoreManager.OnPurchaseSuccessfulEvent += OnPurchaseSuccessful;
        productManager.m_productStoreManager.OnRestoreTransactionsFailedEvent += OnRestoreTransactionsFailed;
        productManager.m_productStoreManager.OnRestoreTransactionsFinishedEvent += OnRestoreTransactionsFinished;
    }

    void OnDisable()
    {
        foreach (CrimsonPlugins.Internal.IAP.ProductModel.Item item in productManager.m_consumable.Concat(productManager.m_nonConsumable))
        {
            productManager.RemoveObserver(this, item.name);
        }

        productManager.m_productStoreManager.OnConnectedToStoreEvent -= OnConnectedToStore;
        productManager.m_productStoreManager.OnPurchaseCancelledEvent -= OnPurchaseCancelled;
        productManager.m_productStoreManager.OnPurchaseSuccessfulEvent -= OnPurchaseSuccessful;
        productManager.m_productStoreManager.OnRestoreTransactionsFailedEvent -= OnRestoreTransactionsFailed;
        productManager.m_productStoreManager.OnRestoreTransactionsFinishedEvent -= OnRestoreTransactionsFinished;
    }

    public void Initialize()
    {
        productManager.m_productStoreManager.ConnectToStore();
    }

    public void BuyProduct(IAPs product)
    {
        if (loadingObject != null)
        {
            loadingObject.SetActive(true);
        }

        string iapName = product.ToString();

        // WildHawk is sold under the store name PredatorFix, and OnPurchaseSuccessful maps it
        // back.
        if(product == IAPs.WildHawk)
        {
            iapName = "PredatorFix";
        }

        // FirstOrDefault returns null when no store item has exactly this name, which leads to the
        // error path below.
        CrimsonPlugins.Internal.IAP.StoreItem item = productManager.m_productStoreManager.m_storeItems.FirstOrDefault(v => v.name.Equals(iapName));

        if (item != null)
        {
            // Every product is requested by name with E_Currency.Money and 0.
            productManager.RequestPurchase(iapName, E_Currency.Money, 0);
        }
        else
        {
            Debug.LogError(string.Format("IAP :{0} not exist in IAPManager list", iapName));
            // Reuses the cancel handler so the loading indicator is hidden even though no request
            // was sent.
            OnPurchaseCancelled(string.Format("IAP :{0} not exist in IAPManager list", iapName));
        }
    }

    public void RestorePurchases()
    {
        restoring = true;

        if (loadingObject != null)
        {
            loadingObject.SetActive(true);
        }

        productManager.RequestRestore();
    }

    void OnConnectedToStore()
    {
        Debug.Log("OnConnectedToStore");
    }
    
    void OnPurchaseCancelled(string reason)
    {
        // Unity's object test is false for an unset or destroyed object, so the hide is skipped in
        // that case.
        if (loadingObject)
        {
            loadingObject.SetActive(false);
        }
    }

    public void OnPurchaseSuccessful(CrimsonPlugins.Internal.IAP.StoreTransactionInfo storeTransactionInfo)
    {
        // Example: productName PredatorFix becomes WildHawk, parses to IAPs.WildHawk and unlocks
        // CharacterType.Hawk.
        if ("PredatorFix".Equals(storeTransactionInfo.productName))
        {
            storeTransactionInfo.productName = "WildHawk";
        }

        Debug.Log("OnPurchaseSuccessful productIdentifier:" + storeTransactionInfo.productIdentifier);
        Debug.Log("OnPurchaseSuccessful transactionIdentifier:" + storeTransactionInfo.transactionIdentifier);

        if (loadingObject != null)
        {
            loadingObject.SetActive(false);
        }

        // Enum.IsDefined and Enum.Parse match names case-sensitively, so only names spelled
        // exactly like an IAPs value reach OnIAPBought.
        if (storeTransactionInfo.productName != null && Enum.IsDefined(typeof(IAPs), storeTransactionInfo.productName))
            {
            iapGameImplementation.OnIAPBought((IAPs)Enum.Parse(typeof(IAPs), storeTransactionInfo.productName), restoring);
        }
        else
        {
            Debug.LogError(string.Format("IAP :{0} not exist in IAPManager list ", storeTransactionInfo.productIdentifier));
        }

        // Raised after every successful purchase callback, including ones whose name matched no
        // product.
        OnPurchased();
    }

    public void OnRestoreTransactionsFailed(string reason)
    {
        restoring = false;

        if (loadingObject)
        {
            loadingObject.SetActive(false);
        }
    }

    public void OnRestoreTransactionsFinished()
    {
        restoring = false;

        if (loadingObject)
        {
            loadingObject.SetActive(false);
        }
    }



    public void OnLeveledMaxLevelAchieved()
    {
    }

    public void OnPurchaseFailed(CrimsonPlugins.Internal.IAP.ProductInfo prodInfo, E_FailReason reason)
    {
        if (loadingObject)
        {
            loadingObject.SetActive(false);
        }
    }


    public void OnProductUpdated(CrimsonPlugins.Internal.IAP.ProductInfo prodInfo, E_UpdateReason reason)
    {
    }
}
