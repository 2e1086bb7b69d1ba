/*
 * Drives the main menu through host commands and checks both the printed "show" lines and the
 * collected log. Each test boots on its own prefs file, sets stored state directly through
 * PlayerPrefsAdapter or PlayerData, and only then runs the first "wait", so the menu's first frame
 * reads that state. Trick-unlocker timing comes from backdating LastTrickUnlockTime, not from
 * waiting. ReturnFromRun plays a whole short run, for checks on what the menu shows only on return
 * from a run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Issue: the main menu's trick unlocker, video gift, store blink, leaderboards, options, VIP screen and licence.
    public class MenuTests : HostTest
    {
        /// <summary>
        /// Matched as a substring of the "show" output, so its absence means no claim button line
        /// was printed at all.
        /// </summary>
        const string CLAIM = "TrickUnlocker/ClaimButton: CLAIM";

        // Boots with the wait for the next dunk started that long ago; the menu is built on the first frame after.
        void BootWithWaitStarted(double minutesAgo)
        {
            Boot();
            // Set after Boot, so the prefs file is in use, and before any "wait", so the menu
            // built on the next frame sees the backdated start.
            PlayerPrefsAdapter.LastTrickUnlockTime = DateTime.UtcNow.AddMinutes(-minutesAgo);
        }

        // A run that crashes at the first trampoline, then "no thanks" back to the main menu.
        void ReturnFromRun()
        {
            // The tap starts the run, the 10 seconds cover the crash and the continue screen, and
            // the last 3 seconds let MainScene load again.
            Run("click MainSceneController.OnStartButtonClick", "wait 2", "tap", "wait 10", "click ContinueSceneManager.OnNoThanksButtonClick", "wait 3");
        }

        [Fact]
        public void ClaimUnlocksNextDunkAndRestartsWait()
        {
            // 31 minutes is past the 30-minute first wait, so the unlocker shows the ready state
            // instead of a countdown.
            BootWithWaitStarted(31);
            string shown = Run("wait 1", "show");
            Assert.Contains(CLAIM, shown);
            Assert.Contains("TrickUnlocker/DunkReady: DUNK READY", shown);
            Assert.DoesNotContain("TimeToNextTrick", shown);

            // Claiming takes the count from 2/10 to 3/10 and restarts the wait for the next dunk.
            shown = Run("click NewTrickUnlocker.OnClaimButtonClick", "wait 2", "show");
            Assert.Contains("TrickUnlocker/UnlockedDunksCount/TricksAmount: 3/10", shown);
            // Only the "0:59:" prefix is checked, because the seconds depend on the two seconds
            // already waited.
            Assert.Contains("TimerSkin/TimeToNextTrick: 0:59:", shown);
            Assert.Contains("TimerSkin/DunkName/Text: REVERSE JAM", shown);
            Assert.Contains("DunkUnlockedAnimation/UnlockedDunkName: TOMAHAWK", shown);
            Assert.DoesNotContain(CLAIM, shown);
            // Checks the stored unlock as well as the animation text.
            Assert.True(PlayerData.Instance.IsDunkUnlocked(DunkType.Tomahawk));
            // The scheduled notification uses the next dunk's name and the full hour of the new
            // wait.
            Assert.Contains("notifications: \"Reverse Jam\" in 3600 s", log.ToString());
        }

        // The video button shows only in the second half of the wait; a non-VIP watches an ad to claim, a VIP claims at once.
        [Theory]
        [InlineData(10, false, null)]
        [InlineData(20, false, "VideoButton/Normal: WATCH VIDEO")]
        [InlineData(20, true, "VideoButton/VIP: FREE UNLOCK")]
        public void VideoButtonClaimsEarly(double minutesAgo, bool vip, string skin)
        {
            // 10 minutes is in the first half of the 30-minute wait, so no video button; 20
            // minutes is in the second half.
            BootWithWaitStarted(minutesAgo);
            if (vip)
            {
                // Bought before the first frame, so the button is built with its VIP skin.
                BuyVIP();
            }
            string shown = Run("wait 1", "show");
            // A null skin marks the first-half case, where only the unchanged count of 2/10 is
            // checked.
            if (skin == null)
            {
                Assert.DoesNotContain("VideoButton", shown);
                Assert.Contains("TrickUnlocker/UnlockedDunksCount/TricksAmount: 2/10", shown);
                return;
            }
            Assert.Contains(skin, shown);

            shown = Run("click NewTrickUnlocker.OnVideoButtonClick", "wait 2", "show");
            Assert.Contains("TricksAmount: 3/10", shown);
            // Equal against !vip checks both directions: the ad is logged for a non-VIP and not
            // logged for a VIP.
            Assert.Equal(!vip, log.ToString().Contains("ads: rewarded video shown"));
        }

        [Fact]
        public void AllDunksUnlockedShowsNewTricksSoon()
        {
            // 600 minutes puts any wait far in the past, so only the fully unlocked state can hide
            // the ready and claim lines.
            BootWithWaitStarted(600);
            foreach (DunkType dunk in Enum.GetValues(typeof(DunkType))) PlayerData.Instance.Unlock(dunk);
            string shown = Run("wait 1", "show");

            Assert.Contains("TrickUnlocker/NewTricksSoon: NEW TRICKS SOON", shown);
            Assert.DoesNotContain("TimerSkin", shown);
            Assert.DoesNotContain("DUNK READY", shown);
            Assert.DoesNotContain(CLAIM, shown);
        }

        // Valid remote waits replace the list, the last one repeating; an unparsable list keeps the scene's (30 min first).
        [Theory]
        [InlineData("5,10", 0, "0:04:")]
        [InlineData("5,10", 3, "0:09:")]
        [InlineData("5,x", 0, "0:29:")]
        public void RemoteWaitTimes(string remote, int extraDunks, string timeLeft)
        {
            // A wait started now shows its full length minus the one second waited: a first wait
            // of 5 minutes prints "0:04:", one of 30 prints "0:29:".
            BootWithWaitStarted(0);
            // Set after Boot and before the first frame, so the menu reads the remote list when it
            // builds.
            RemoteSettings.Set("TimesToUnlockDunk", remote);
            // With 3 more dunks unlocked, the next wait's position lies past the two remote
            // entries, so the 10-minute value applies and "0:09:" is expected.
            foreach (DunkType dunk in new[] { DunkType.Tomahawk, DunkType.Reverse, DunkType.ThreeSixty }.Take(extraDunks)) PlayerData.Instance.Unlock(dunk);

            Assert.Contains("TimeToNextTrick: " + timeLeft, Run("wait 1", "show"));
        }

        // Coins 160: the gift's 50 reach the 200 of the next draw, so the store button starts blinking.
        [Fact]
        public void VideoGiftEveryOtherReturnAddsCoins()
        {
            BootWithWaitStarted(0);
            // 160 coins plus the gift's 50 reach the 200 price; without the gift 160 stays below
            // it.
            PlayerData.Instance.SetCoinsCount(160);
            // Builds the menu once before the run, so the return that follows counts as a return.
            Run("wait 1");
            ReturnFromRun();
            string shown = Run("show");
            Assert.Contains("UpperMenu/VideoGift/Text: FREE COINS", shown);
            // While the gift is offered, the trick unlocker is not shown.
            Assert.DoesNotContain("TrickUnlocker", shown);
            Assert.DoesNotContain("StoreButton/Blink", shown);
            // Read after the run because the run itself can add coins; the gift is checked as
            // exactly 50 on top of this value.
            int coins = PlayerData.Instance.GetCoinsCount();

            shown = Run("click VideoGift.OnVideoButtonClick", "wait 1", "show");
            Assert.Contains("ScoreAndCoins/Coins: " + (coins + 50), shown);
            Assert.Contains("TrickUnlocker/UnlockedDunksCount", shown);
            Assert.DoesNotContain("VideoGift", shown);
            Assert.Contains("StoreButton/Blink: !", shown);

            // The second return offers no gift.
            ReturnFromRun();
            Assert.DoesNotContain("VideoGift", Run("show"));
            // Backdating by an hour makes a dunk ready for the third return, where the claim
            // button shows and the gift does not.
            PlayerPrefsAdapter.LastTrickUnlockTime = DateTime.UtcNow.AddHours(-1);
            ReturnFromRun();
            shown = Run("show");
            Assert.DoesNotContain("VideoGift", shown);
            Assert.Contains(CLAIM, shown);
        }

        // The store blinks from the next draw's price (200) on.
        [Theory]
        [InlineData(199, false)]
        [InlineData(200, true)]
        public void StoreBlinksWhenCoinsPayNextDraw(int coins, bool blinks)
        {
            // Nothing else changes coins here, so 199 and 200 sit on either side of the 200 price.
            Boot();
            PlayerData.Instance.SetCoinsCount(coins);
            Assert.Equal(blinks, Run("wait 1", "show").Contains("StoreButton/Blink: !"));
        }

        [Fact]
        public void LeaderboardsSignInThenShowBoards()
        {
            Boot();
            // The first click only signs in; no board is logged yet.
            Run("wait 1", "click MainSceneController.OnLeaderboardsButtonClick");
            Assert.Contains("rankings: local player signed in", log.ToString());
            Assert.DoesNotContain("rankings: BEST", log.ToString());

            Run("click MainSceneController.OnLeaderboardsButtonClick");
            Assert.Contains("rankings: BEST", log.ToString());
            // Two clicks give exactly one sign-in line, so the second click uses the existing
            // sign-in.
            Assert.Equal(1, Count(log.ToString(), "signed in"));
        }

        [Fact]
        public void OptionsToggleSoundRestoreRateAndBack()
        {
            Boot();
            // Half a second lets OptionsScene load on top of MainScene and hide the main canvas.
            string shown = Run("wait 1", "click MainSceneController.OnOptionsButtonClick", "wait 0.5", "show");
            Assert.Contains("scenes: Boot GameScene MainScene OptionsScene", shown);
            Assert.Contains("OptionsCanvas/SFXButton/On: SOUND ON", shown);
            Assert.DoesNotContain("MainCanvas/PlayButton", shown);
            // Captured while sound is on; the later check assumes these same sources are the ones
            // the manager plays through.
            AudioSource[] sources = SoundManager.Instance.GetComponentsInChildren<AudioSource>();
            Assert.Contains(sources, s => s.isPlaying);

            shown = Run("click OptionsController.OnSFXButtonClick", "wait 0.1", "show");
            Assert.Contains("OptionsCanvas/SFXButton/Off: SOUND OFF", shown);
            // With sound off, asking for confetti and menu music must leave every captured source
            // silent.
            SoundManager.Instance.PlayConfetti();
            SoundManager.Instance.PlayMenuMusic();
            Run("wait 0.1");
            Assert.DoesNotContain(sources, s => s.isPlaying);

            // Neither restore nor rate may leave a "Loading" line on screen.
            shown = Run("click OptionsController.OnRestoreButtonClick", "click OptionsController.OnRateUsButtonClick", "wait 0.1", "show");
            Assert.DoesNotContain("Loading", shown);
            Assert.Contains("OpenURL: market://details?id=com.telrenex.mascotdunks", log.ToString());

            // "quit" ends this launch so that the next Boot reads the saved sound setting from the
            // same prefs file.
            shown = Run("click OptionsController.OnBackButtonClick", "wait 0.5", "show", "quit");
            Assert.Contains("scenes: Boot GameScene MainScene\n", shown);
            Assert.Contains("MainCanvas/PlayButton: PLAY", shown);

            Boot();
            Assert.Contains("SFXButton/Off: SOUND OFF", Run("wait 1", "click MainSceneController.OnOptionsButtonClick", "wait 0.5", "show"));
        }

        [Fact]
        public void VIPExplainBuyStaysUnpaidAndBack()
        {
            Boot();
            string shown = Run("wait 1", "click MainSceneController.OnVIPExplainButtonClick", "wait 0.5", "show");
            Assert.Contains("scenes: Boot GameScene MainScene VIPExplainScene", shown);
            Assert.DoesNotContain("MainCanvas/PlayButton", shown);

            // No purchase is completed, so the store logs the ticket as not paid and VIP stays
            // off.
            shown = Run("click VIPExplainSceneManager.OnBuyButtonClick", "wait 0.1", "show");
            Assert.Contains("store: VIPTicket not paid", log.ToString());
            Assert.False(VIP.IsVIPAccount);
            Assert.DoesNotContain("Loading", shown);

            shown = Run("click VIPExplainSceneManager.OnBackButtonClick", "wait 0.5", "show");
            Assert.Contains("scenes: Boot GameScene MainScene\n", shown);
            Assert.Contains("MainCanvas/PlayButton: PLAY", shown);
        }

        [Fact]
        public void LicenceAcceptSignsInReadOpensLinkRunStartCounts()
        {
            Boot();
            // A fresh prefs file has no accepted licence, so the panel shows on the first frame.
            Assert.Contains("EULAPanel/Title:", Run("wait 1", "show"));
            Run("click EULAManager.OnReadEULAClicked");
            Assert.Contains("OpenURL: https://example.com/eula", log.ToString());
            // Reading the licence opens its link without signing in.
            Assert.DoesNotContain("signed in", log.ToString());
            // Accepting signs in, and "quit" keeps the acceptance in the prefs file for the next
            // Boot.
            Run("click EULAManager.OnAcceptButtonClicked", "quit");
            Assert.Contains("rankings: local player signed in", log.ToString());

            // Accepted is kept across launches; a started run counts as accepted too.
            Boot();
            Assert.DoesNotContain("EULAPanel", Run("wait 1", "show"));
            // Deleting the prefs file clears the acceptance, so only the run-start count can hide
            // the panel on the next boot.
            File.Delete(prefsPath);
            Boot();
            PlayerPrefsAdapter.TotalRunStartTimes = 1;
            Assert.DoesNotContain("EULAPanel", Run("wait 1", "show"));
            // One sign-in from accepting and one from each of the two later boots that skip the
            // panel.
            Assert.Equal(3, Count(log.ToString(), "signed in"));
        }
    }
}
