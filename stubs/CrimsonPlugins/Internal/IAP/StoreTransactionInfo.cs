// Stand-in for the billing plugin's record of a completed transaction.
namespace CrimsonPlugins.Internal.IAP
{
    public class StoreTransactionInfo
    {
        public string productName;
        public string productIdentifier;
        public string transactionIdentifier;
    }
}
