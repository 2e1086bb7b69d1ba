// Stand-in for the analytics library's histogram slot lengths, in hours.
namespace CA
{
    public enum ChartIntervalType
    {
        TwoHours = 2
    }
}
