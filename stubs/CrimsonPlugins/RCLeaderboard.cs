// Stand-in for the rankings plugin's leaderboard ids.
namespace CrimsonPlugins
{
    public enum RCLeaderboard
    {
        BEST,
        TOTAL
    }
}
