// Stand-in for the billing plugin's reason of a product update.
namespace CrimsonPlugins.Internal.IAP
{
    public enum E_UpdateReason
    {
    }
}
