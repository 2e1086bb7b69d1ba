// Stand-in for the plugins' billing component: the scene sets the product lists; no purchase is ever paid.
using System.Collections.Generic;
using CrimsonPlugins.Internal.IAP;
using UnityEngine;

namespace CrimsonPlugins
{
    public class ProductManager : MonoBehaviour
    {
        public List<ProductModel.Item> m_consumable = new List<ProductModel.Item>();
        public List<ProductModel.Item> m_nonConsumable = new List<ProductModel.Item>();
        public ProductStoreManager m_productStoreManager;

        private readonly List<KeyValuePair<IProductEvents, string>> observers = new List<KeyValuePair<IProductEvents, string>>();

        public ProductManager()
        {
            m_productStoreManager = new ProductStoreManager(this);
        }

        public void AddObserver(IProductEvents observer, string productName)
        {
            observers.Add(new KeyValuePair<IProductEvents, string>(observer, productName));
        }

        public void RemoveObserver(IProductEvents observer, string productName)
        {
            observers.Remove(new KeyValuePair<IProductEvents, string>(observer, productName));
        }

        public void RequestPurchase(string productName, E_Currency currency, int price)
        {
            Debug.Log("store: " + productName + " not paid");
            m_productStoreManager.Cancel("not paid");
        }

        public void RequestRestore()
        {
            m_productStoreManager.Restore();
        }

        /// <summary>Tests only: the store reports a paid purchase now, or (restored) one made earlier that the next restore returns.</summary>
        public void CompletePurchaseForTest(string productId, bool restored)
        {
            m_productStoreManager.Complete(productId, restored);
        }
    }
}
