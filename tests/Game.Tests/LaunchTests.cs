/*
 * Boots with fresh prefs, lets one second of game time pass, then checks that MainScene is loaded
 * with zero coins and scores and that no Error-level line was logged.
 */
using Xunit;

namespace Game.Tests
{
    // Issue: the game launches through GameDirector to its main menu.
    public class LaunchTests : HostTest
    {
        [Fact]
        public void LaunchReachesMainMenuWithEmptyScores()
        {
            Boot();
            string shown = Run("wait 1", "show");

            Assert.Contains("scenes: Boot GameScene MainScene\n", shown);
            Assert.Contains("ScoreAndCoins/Coins: 0\n", shown);
            Assert.Contains("ScoreAndCoins/HighScore: BEST: 0\n", shown);
            Assert.Contains("ScoreAndCoins/LastScore: 0\n", shown);
            // OnLog prefixes every non-Log entry with its type, so any LogType.Error line starts
            // with "Error: " and fails this check.
            Assert.DoesNotContain("Error", log.ToString());
        }
    }
}
