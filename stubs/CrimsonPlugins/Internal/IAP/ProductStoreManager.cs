// Stand-in for the billing plugin's store connection: lists the scene's products and reports purchases and restores.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CrimsonPlugins.Internal.IAP
{
    public class ProductStoreManager
    {
        public List<StoreItem> m_storeItems = new List<StoreItem>();

        public event Action OnConnectedToStoreEvent;
        public event Action<string> OnPurchaseCancelledEvent;
        public event Action<StoreTransactionInfo> OnPurchaseSuccessfulEvent;
        public event Action<string> OnRestoreTransactionsFailedEvent;
        public event Action OnRestoreTransactionsFinishedEvent;

        private readonly ProductManager products;
        private readonly List<string> owned = new List<string>();

        public ProductStoreManager(ProductManager products)
        {
            this.products = products;
        }

        public void ConnectToStore()
        {
            m_storeItems = products.m_consumable.Concat(products.m_nonConsumable).Select(i => new StoreItem { name = i.name }).ToList();
            Debug.Log("store: connected, " + m_storeItems.Count + " products");
            OnConnectedToStoreEvent?.Invoke();
        }

        internal void Cancel(string reason)
        {
            OnPurchaseCancelledEvent?.Invoke(reason);
        }

        internal void Restore()
        {
            foreach (string productId in owned.ToList())
            {
                Succeed(productId);
            }
            OnRestoreTransactionsFinishedEvent?.Invoke();
        }

        internal void Complete(string productId, bool restored)
        {
            owned.Add(productId);
            if (!restored)
            {
                Succeed(productId);
            }
        }

        private void Succeed(string productId)
        {
            OnPurchaseSuccessfulEvent?.Invoke(new StoreTransactionInfo { productName = productId, productIdentifier = productId, transactionIdentifier = Guid.NewGuid().ToString("N") });
        }
    }
}
