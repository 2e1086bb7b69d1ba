// Stand-in for the billing plugin's reason of a failed purchase.
namespace CrimsonPlugins.Internal.IAP
{
    public enum E_FailReason
    {
    }
}
