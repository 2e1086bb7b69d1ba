/*
 * Plays runs from the main menu through host commands: START, taps and waits move the run,
 * NO_THANKS declines the continue, and "show", Time.timeScale and the log are checked between
 * them. Timing rests on fixed waits: with no tap a run crashes within a few seconds, except the
 * tutorial run, which holds until the first tap. BootAfterTutorial stores one dunk so runs skip
 * that hold. Some tests call game objects directly, such as SectionSelector and
 * PlayerStateManager, to check rules the screen does not show.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Issue: a run from the main menu: tap, jump, dunk, crash, continue, end of run, pause.
    public class RunTests : HostTest
    {
        const string START = "click MainSceneController.OnStartButtonClick";
        const string NO_THANKS = "click ContinueSceneManager.OnNoThanksButtonClick";

        // Boots with a dunk already stored, so the run has no tutorial hold.
        void BootAfterTutorial()
        {
            Boot();
            // Set after Boot and before the first frame, so the run reads it when it starts.
            PlayerPrefsAdapter.DunksCountForCharactersUnlocking = 1;
        }

        [Fact]
        public void DunkThenCrashThenNoThanksEndsTheRunWithItsResults()
        {
            Boot();
            string start = Run("wait 1", START, "wait 1", "show");
            Assert.Contains("scenes: Boot GameScene\n", start);
            Assert.Contains("HUDCanvas/HUD/Score: 0\n", start);
            Assert.Contains("HUDCanvas/HUD/Coins: 0\n", start);

            // One tap and 4 seconds give one dunk, worth 1 point and 1 coin.
            string dunk = Run("tap", "wait 4", "show");
            Assert.Contains("HUDCanvas/HUD/Score: 1\n", dunk);
            Assert.Contains("HUDCanvas/HUD/Coins: 1\n", dunk);

            // With no further tap the run crashes within 8 seconds and ContinueScene replaces the
            // HUD.
            string crash = Run("wait 8", "show");
            Assert.Contains("scenes: Boot GameScene ContinueScene\n", crash);
            Assert.Contains("ContinueCanvas/Score: 1\n", crash);
            Assert.DoesNotContain("HUDCanvas/HUD", crash);

            // The leaderboards click after the return logs the stored total, 1.
            string menu = Run(NO_THANKS, "wait 3", "show", "click MainSceneController.OnLeaderboardsButtonClick");
            Assert.Contains("scenes: Boot GameScene MainScene\n", menu);
            Assert.Contains("ScoreAndCoins/LastScore: 1\n", menu);
            Assert.Contains("ScoreAndCoins/HighScore: BEST: 1\n", menu);
            Assert.DoesNotContain("ContinueCanvas", menu);
            Assert.Equal(1, PlayerData.Instance.GetTotalScore());
            foreach (string line in new[] { "SectionDeaths / Start", "CharacterPlayed / Lion", "FirstTimeScore / Score [1]",
                "ads: interstitial shown", "rankings: TOTAL 1" })
            {
                Assert.Contains(line, log.ToString());
            }
            Assert.DoesNotContain("Error", log.ToString());
        }

        [Fact]
        public void DunkShowsAnUnlockedDunkNameAndSlowsTimeThroughIt()
        {
            Boot();
            Run("wait 1", START, "wait 1", "tap", "wait 1.5");
            // 1.5 seconds after the tap the dunk is under way and time runs between 0.5 and 0.9.
            Assert.InRange(Time.timeScale, 0.5f, 0.9f);

            string shown = Run("wait 0.4", "show");
            // Takes the message text up to the line end, which must be the name of an unlocked
            // dunk.
            string name = Regex.Match(shown, "HUDCanvas/DunkMessage: (.*)\n").Groups[1].Value;
            Assert.Contains(name, TricksDB.Instance.GetUnlockedDunks().Select(d => d.DunkNameString));
            // The one dunk of this run is stored.
            Assert.Equal(1, PlayerPrefsAdapter.DunksCountForCharactersUnlocking);

            Assert.DoesNotContain("DunkMessage", Run("wait 1", "show"));
            // Once the message is gone, time is back at full speed.
            Assert.Equal(1f, Time.timeScale);
        }

        // The first run waits for the first tap however long it takes; a later run that is never tapped crashes.
        [Fact]
        public void FirstRunHoldsUntilTheFirstTapLaterRunsDoNot()
        {
            Boot();
            // Ten seconds without a tap end no tutorial run, and "pause" shows no pause screen
            // while it holds.
            string held = Run("wait 1", START, "wait 10", "pause", "show");
            Assert.True(Tutorial.IsTutorial);
            Assert.Contains("HUDCanvas/HUD/Score: 0\n", held);
            Assert.DoesNotContain("PAUSE", held);
            // No crash has been logged during the hold.
            Assert.DoesNotContain("SectionDeaths", log.ToString());

            Run("resume", "tap");
            Assert.False(Tutorial.IsTutorial);
            // The second run is never tapped and crashes within 4 seconds with a score of 0.
            Run("wait 8", NO_THANKS, "wait 3", START, "wait 4");
            Assert.False(Tutorial.IsTutorial);
            Assert.Contains("ContinueCanvas/Score: 0\n", Run("show"));
            // Two crashes give exactly two section-death lines.
            Assert.Equal(2, Count(log.ToString(), "SectionDeaths / Start"));
        }

        // The continue hides its screen at once (its unload waits behind the held MainScene load) and
        // resumes past the trampoline of the crash; the next crash has no continue left.
        [Fact]
        public void ContinueResumesTheSameRunOnce()
        {
            Boot();
            Run("wait 1", START, "wait 1", "tap", "wait 8");
            // A tenth of a second is enough for the continue canvas to be gone.
            string resumed = Run("click ContinueSceneManager.OnContinueButtonClick", "wait 0.1", "show");
            Assert.DoesNotContain("ContinueCanvas", resumed);
            Assert.Contains("HUDCanvas/HUD/Score: 1\n", resumed);

            // One more dunk makes 2, and the second crash goes straight to MainScene.
            string menu = Run("tap", "wait 8", "show");
            Assert.Contains("scenes: Boot GameScene MainScene\n", menu);
            Assert.Contains("ScoreAndCoins/LastScore: 2\n", menu);
            // The crash listener goes with the player: a later crash reaches no old run.
            UnityEngine.Object.DestroyImmediate(UnityEngine.Object.FindObjectOfType<PlayerController>().gameObject);
            // A crash sent after the player is destroyed must log no third section death.
            new PlayerStateManager().Execute(PlayerCommand.Crash);
            Assert.Equal(2, Count(log.ToString(), "SectionDeaths"));
            Assert.DoesNotContain("Error", log.ToString());
        }

        [Fact]
        public void VIPEndsTheRunWithoutAnInterstitial()
        {
            BootAfterTutorial();
            BuyVIP();
            // Without the tutorial hold the untapped run crashes within 4 seconds.
            string menu = Run("wait 1", START, "wait 4", NO_THANKS, "wait 1", "show");
            Assert.Contains("scenes: Boot GameScene MainScene\n", menu);
            Assert.DoesNotContain("ads:", log.ToString());
        }

        [Fact]
        public void PauseStopsTimeUntilBackAndAbortGoesToTheMenu()
        {
            BootAfterTutorial();
            // The tap starts the run before it is paused.
            string paused = Run("wait 1", START, "tap", "wait 0.2", "pause", "wait 0.5", "show");
            Assert.Contains("HUDCanvas/PauseScreen/Title: PAUSE\n", paused);
            Assert.Equal(0f, Time.timeScale);

            Assert.DoesNotContain("PAUSE", Run("click GameplayManager.OnBackFromPause", "wait 0.5", "show"));
            Assert.Equal(1f, Time.timeScale);

            Assert.Contains("PAUSE", Run("click PauseController.TurnOnPause", "wait 0.5", "show"));
            Assert.Equal(0f, Time.timeScale);

            // Aborting from pause returns to MainScene with time back at 1.
            string menu = Run("click GameplayManager.AbortSession", "wait 1", "show");
            Assert.Contains("scenes: Boot GameScene MainScene\n", menu);
            Assert.DoesNotContain("PAUSE", menu);
            Assert.Equal(1f, Time.timeScale);
            Assert.DoesNotContain("Error", log.ToString());
        }

        // Sections are picked among the difficulties that the score has opened (Medium at 5, Hard at 15).
        [Fact]
        public void NextSectionDifficultyOpensWithScore()
        {
            Boot();
            Run("wait 1");
            SectionSelector selector = UnityEngine.Object.FindObjectOfType<SectionSelector>();
            // Each score is sampled 40 times and Max takes the hardest difficulty picked, which
            // relies on Easy, Medium and Hard being declared in that order.
            Func<int, SectionDifficulty> hardest = score => Enumerable.Range(0, 40).Max(_ => selector.GetNextSection(score).Difficulty);
            // 4 and 14 sit just below the Medium and Hard thresholds, and 15 is the first score
            // where Hard can be picked.
            Assert.Equal(SectionDifficulty.Easy, hardest(4));
            Assert.Equal(SectionDifficulty.Medium, hardest(14));
            Assert.Equal(SectionDifficulty.Hard, hardest(15));
        }

        // A long tapped run keeps dunking: sections keep coming ahead while passed ones and floor pieces are recycled.
        [Fact]
        public void LongRunKeepsFewSectionsAndFloorPieces()
        {
            BootAfterTutorial();
            Run("wait 1", START);
            // 60 taps half a second apart keep the run going for about 30 seconds.
            for (int i = 0; i < 60; i++) Run("tap", "wait 0.5");
            Assert.InRange(int.Parse(Regex.Match(Run("show"), "HUD/Score: (\\d+)").Groups[1].Value), 10, 30);
            // Only active objects count, so recycled sections and floor pieces are left out.
            Assert.InRange(UnityEngine.Object.FindObjectsOfType<Section>().Count(s => s.gameObject.activeInHierarchy), 3, 4);
            Assert.InRange(UnityEngine.Object.FindObjectsOfType<Floor>().Count(f => f.gameObject.activeInHierarchy), 3, 6);
        }
    }
}
