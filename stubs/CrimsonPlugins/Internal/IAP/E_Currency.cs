// Stand-in for the billing plugin's currency of a purchase.
namespace CrimsonPlugins.Internal.IAP
{
    public enum E_Currency
    {
        Money
    }
}
