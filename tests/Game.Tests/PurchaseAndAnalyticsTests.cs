/*
 * Completes store purchases directly through ProductManager and reads analytics back from the
 * collected log. Events returns, in log order, the last capture group of every "analytics: " line
 * matching a pattern, so each test names the part it compares. PlayRun plays one run of a given
 * number of taps from the menu and declines the continue, so that runs end back on MainScene.
 * Because the log spans every Boot of a test, counts after each launch are cumulative.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CrimsonPlugins;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Issue: completed purchases and the analytics that the game sends.
    public class PurchaseAndAnalyticsTests : HostTest
    {
        const string LastDaily = "GA_HELPER_LAST_TIME_ONCE_DAY_REPORTED";

        /// <summary>
        /// With one group the result is that group; with none, Groups.Count is 1 and Groups[0], the
        /// whole match, is returned.
        /// </summary>
        string[] Events(string pattern)
        {
            return Regex.Matches(log.ToString(), "analytics: " + pattern).Select(m => m.Groups[m.Groups.Count - 1].Value).ToArray();
        }

        void PlayRun(int taps)
        {
            Run("wait 1", "click MainSceneController.OnStartButtonClick", "wait 1");
            for (int i = 0; i < taps; i++) Run("tap", "wait 0.5");
            // Ten seconds cover the crash, and four more bring MainScene back after "no thanks".
            Run("wait 10", "click ContinueSceneManager.OnNoThanksButtonClick", "wait 4");
        }

        [Fact]
        public void CompletedPurchasesApplyAndLogOnceRestoresApplyWithoutLog()
        {
            Boot();
            // The click only starts the purchase; the next line completes it.
            Run("wait 1", "click NoAdsButton.OnNoAdsButtonClick");
            IAPManager.GetInstance().GetComponent<ProductManager>().CompletePurchaseForTest("NoAds", false);
            // NoAds without VIP is kept: after the next launch a run ends with no interstitial.
            Run("quit");
            Boot();
            PlayRun(1);
            // After the relaunch the kept NoAds turns full-screen ads off, and the finished run
            // logs no interstitial.
            Assert.False(AdAdapter.GetInstance().SupportFullScreen);
            Assert.DoesNotContain("ads: interstitial shown", log.ToString());

            int purchased = 0;
            // Subscribed only now, so the NoAds completion above is not counted.
            IAPManager.OnPurchased += () => purchased++;
            ProductManager store = IAPManager.GetInstance().GetComponent<ProductManager>();
            foreach (string product in new[] { "PredatorFix", "VIPTicket" }) store.CompletePurchaseForTest(product, false);
            // The true flag marks Coyote as a restore rather than a new purchase.
            store.CompletePurchaseForTest("Coyote", true);
            Run("click MainSceneController.OnOptionsButtonClick", "wait 1", "click OptionsController.OnRestoreButtonClick");

            Assert.True(PlayerData.Instance.IsCharacterUnlocked(CharacterType.Hawk));
            Assert.True(PlayerData.Instance.IsCharacterUnlocked(CharacterType.Coyote));
            Assert.True(VIP.IsVIPAccount);
            // Three completions come before the options visit, so the restore click accounts for
            // the other two of the five.
            Assert.Equal(5, purchased);
            // PredatorFix is logged as WildHawk, and the restored Coyote and restore-click
            // purchases log no transaction.
            Assert.Equal(new[] { "NoAds", "WildHawk", "VIPTicket" }, Events("Transaction / InApp / (.*)"));
            Assert.DoesNotContain("Error", log.ToString());
        }

        [Fact]
        public void LabelsFollowTheirRulesAndSampledEventsSendAllOrNothing()
        {
            Boot();
            // One Record call logs two events, both carrying [35].
            SelbeDor.PlayerPerformance.Record.LogAll(35);
            SelbeDor.PlayerInfo.CharacterUnlocked.CharacterUnlockedLabel.LogEvent(5, 91);
            GAHelper.Instance.ReportRetention(3);
            // 1000 Score calls are sampled: only some are sent, and each sent one logs three
            // events, one of them Average.
            for (int i = 0; i < 1000; i++) SelbeDor.PlayerPerformance.Score.LogAll(i % 40);

            Assert.Equal(new[] { "[35]", "[35]" }, Events("PlayerPerformance / Record / .* (\\[\\d+\\])"));
            Assert.Equal(new[] { "Characters-5 [91]" }, Events("PlayerInfo / CharacterUnlocked / (.*)"));
            Assert.Equal(new[] { "Day-3" }, Events("PlayerInfo / Retention / (.*)"));
            // Counts only the Average events, one for each sample sent.
            int sent = Events("PlayerPerformance / Score / (Average) ").Length;
            Assert.InRange(sent, 1, 50);
            Assert.Equal(3 * sent, Events("PlayerPerformance / Score / (.*)").Length);
        }

        [Fact]
        public void DailyReportWaitsForAFullDayThenSendsOnce()
        {
            Boot();
            PlayerData.Instance.SetRecordScore(5);
            PlayerData.Instance.SetTotalScore(150);
            PlayerPrefsAdapter.TotalGameplayTime = TimeSpan.FromMinutes(30);
            PlayerPrefsAdapter.TotalTimeInApp = TimeSpan.FromMinutes(120);
            foreach (int hoursAgo in new[] { 23, 25, 0 })
            {
                // Sets the last daily report to that many hours ago in DateTime.ToString format;
                // hoursAgo 0 leaves the value the 25-hour launch stored.
                if (hoursAgo > 0) PlayerPrefs.SetString(LastDaily, DateTime.Now.AddHours(-hoursAgo).ToString());
                Run("quit");
                Boot();
                Run("wait 0.1");
                // The log keeps every launch, so a count of 1 after both the 25-hour and the next
                // launch shows a single report.
                Assert.Equal(hoursAgo == 23 ? 0 : 1, Events("PlayerInfo / TimeRatio / (.*)").Length);
            }

            // 30 minutes of gameplay out of 120 in the app gives 25.
            Assert.Equal(new[] { "GameplayTimeToTotalTime [25]" }, Events("PlayerInfo / TimeRatio / (.*)"));
            // The one report sends the record and the total score twice each.
            Assert.Equal(new[] { "[5]", "[5]" }, Events("PlayerPerformance / Record / .* (\\[\\d+\\])"));
            Assert.Equal(new[] { "[150]", "[150]" }, Events("PlayerPerformance / TotalDistance / .* (\\[\\d+\\])"));
        }

        [Fact]
        public void TimeCounterFeedsTimesAndPauseReportsTheSession()
        {
            Boot();
            // 3 seconds on the menu and 2 in the run give 5 seconds in the app and 2 of gameplay;
            // pausing reports the session and resets it to 0.
            Run("wait 3", "click MainSceneController.OnStartButtonClick", "wait 2", "pause");

            Assert.Equal(5, Math.Round(PlayerPrefsAdapter.TotalTimeInApp.TotalSeconds, 3));
            Assert.Equal(2, Math.Round(PlayerPrefsAdapter.TotalGameplayTime.TotalSeconds, 3));
            Assert.Equal(0, PlayerPrefsAdapter.SessionTime);
            Run("resume", "wait 1", "pause");
            // The second session runs 1 second from resume to the next pause.
            Assert.Equal(new[] { "5", "1" }, Events("PlayerInfo / Gameplay / SessionTime \\[(.*)\\]"));
        }

        [Fact]
        public void OnboardingEventsFireOnceAtTheirPoints()
        {
            Boot();
            PlayRun(3);
            Run("click MainSceneController.OnLeaderboardsButtonClick", "click MainSceneController.OnLeaderboardsButtonClick");
            // Set to 9, so the next run started is the tenth and triggers RunsPassed10.
            PlayerPrefsAdapter.TotalRunStartTimes = 9;
            PlayRun(3);

            Assert.Equal(new[] { "FirstTimes / RunStarted", "FirstTimes / ScoredMin2", "AmmountOfTriesBeforeScoring2 / Ammount [1]",
                "FirstTimeScore / Score [2]", "FirstTimes / LeaderboardsVisited", "FirstTimes / RunsPassed10" }, Events("Onboarding / (.*)"));
            // The backreference fails the test if any analytics line is logged twice in a row.
            Assert.DoesNotMatch("(analytics: [^\\n]*\\n)\\1", log.ToString());
        }
    }
}
