// Stand-in for the billing plugin's product as the connected store lists it.
namespace CrimsonPlugins.Internal.IAP
{
    public class StoreItem
    {
        public string name;
    }
}
