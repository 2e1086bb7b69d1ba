// Stand-in for the rankings plugin's platform account: sign-in, score reports and the leaderboard screen.
namespace CrimsonPlugins
{
    public interface IRankingInstance
    {
        bool p_IsAuthenticated { get; }

        void Login();

        void ReportScore(RCLeaderboard leaderboard, int score);

        void ShowLeaderboards();
    }
}
