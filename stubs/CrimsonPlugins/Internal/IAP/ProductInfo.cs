// Stand-in for the billing plugin's product description passed to observers.
namespace CrimsonPlugins.Internal.IAP
{
    public class ProductInfo
    {
    }
}
