// Stand-in for the plugins' rankings service: signs the local player in, keeps each board's best score and logs the boards.
using System.Collections.Generic;
using UnityEngine;

namespace CrimsonPlugins
{
    public class RankingCloudAdapter : Singleton<RankingCloudAdapter>, IRankingInstance
    {
        private readonly Dictionary<RCLeaderboard, int> best = new Dictionary<RCLeaderboard, int>();

        public IRankingInstance p_rankingInstance { get { return this; } }

        public bool p_IsAuthenticated { get; private set; }

        public void Login()
        {
            p_IsAuthenticated = true;
            Debug.Log("rankings: local player signed in");
        }

        public void ReportScore(RCLeaderboard leaderboard, int score)
        {
            int old;
            if (!best.TryGetValue(leaderboard, out old) || score > old)
            {
                best[leaderboard] = score;
            }
        }

        public void ShowLeaderboards()
        {
            foreach (RCLeaderboard board in System.Enum.GetValues(typeof(RCLeaderboard)))
            {
                int score;
                best.TryGetValue(board, out score);
                Debug.Log("rankings: " + board + " " + score);
            }
        }
    }
}
