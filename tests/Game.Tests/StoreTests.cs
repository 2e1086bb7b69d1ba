/*
 * Drives the mascot store and the prize machine end to end through the scripted host. Each test
 * boots the game, changes player data while the main menu is up, and opens the store with a click.
 * It then sends clicks, waits, pauses and quits to Run as command strings. It checks the text dump
 * that "show" returns, the collected log, and the game's data singletons. The helpers look up
 * store objects by path, read Image colours and build repeated-click scripts.
 */
using System.Linq;
using CrimsonPlugins;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Issue: the store of mascots and the prize machine.
    public class StoreTests : HostTest
    {
        /// <summary>
        /// Resolves a slash-separated path such as "MascotName/Name" under the StoreSceneManager in
        /// the scene, so it is usable only while the store scene is loaded.
        /// </summary>
        static Transform Store(string path)
        {
            return At(Object.FindObjectOfType<StoreSceneManager>().transform, path);
        }

        /// <summary>
        /// Reads the tint of the Image on the named child of owner, which is how the tests compare
        /// painted parts with the colour database.
        /// </summary>
        static Color Paint(Component owner, string part)
        {
            return At(owner.transform, part).GetComponent<Image>().color;
        }

        /// <summary>
        /// For example, Clicks("X", 2) yields "click X", "click X", "wait 1", "show", so the
        /// returned dump reflects the state after every click has settled.
        /// </summary>
        static string[] Clicks(string method, int times)
        {
            return Enumerable.Repeat("click " + method, times).Append("wait 1").Append("show").ToArray();
        }

        // Boots to the main menu, lets the test set up the player's data, then opens the store.
        string OpenStore(System.Action setUp = null)
        {
            // setUp runs after one wait on the main menu and before the store button is clicked,
            // so the store opens with that data.
            Boot();
            Run("wait 1");
            setUp?.Invoke();
            return Run("click MainSceneController.OnStoreButtonClick", "wait 1", "show");
        }

        [Fact]
        public void BrowseGoesUnlockedFirstBouncesAtEndsAndBackPlaysTheSelectedMascot()
        {
            OpenStore(() =>
            {
                PlayerData.Instance.Unlock(CharacterType.Bull);
                PlayerData.Instance.SetCharacterColorIndex(CharacterType.Bull, CharacterColors.BodyColor, 1);
            });
            // The store opens on the lion, and two Previous clicks still show it, so scrolling
            // stops at the first mascot instead of wrapping.
            Assert.Contains("MascotName/Name: LEO THE LION\n", Run(Clicks("ScrollButtons.OnPreviousButtonClick", 2)));
            // The bull, unlocked in setUp, comes right after the lion, ahead of every locked
            // mascot.
            Assert.Contains("MascotName/Name: BRUTUS THE BULL\n", Run(Clicks("CharactersScroll.Next", 1)));
            Assert.Equal(1f, Store("MascotName/Name").GetComponent<CustomFontText>().prop.topColor.a);
            Assert.Contains("MascotName/Name: LUCKY PUP\n", Run(Clicks("ScrollButtons.OnNextButtonClick", 1)));
            // A locked mascot's name is drawn at 0.32 alpha, against full alpha for an unlocked
            // one.
            Assert.Equal(0.32f, Store("MascotName/Name").GetComponent<CustomFontText>().prop.topColor.a, 3);
            // Here the next mascot has no Name text and shows a logo instead, also dimmed to 0.32.
            Assert.DoesNotContain("MascotName/Name", Run(Clicks("CharactersScroll.Next", 1)));
            Assert.Equal(0.32f, Store("MascotName/LordsOfGravity").GetComponent<Image>().color.a, 3);
            // Forty Next clicks cannot go past the end: the last mascot stays on screen.
            Assert.Contains("MascotName/Name: CAPTAIN STEEL\n", Run(Clicks("CharactersScroll.Next", 40)));
            // Browsing onto locked mascots leaves the selection on the last unlocked one shown,
            // the bull.
            Assert.Equal(CharacterType.Bull, PlayerPrefsAdapter.SelectedCharacter);

            Assert.Contains("scenes: Boot GameScene MainScene\n", Run("click StoreSceneManager.OnBackButtonClick", "wait 1", "show"));
            PlayerCharacterSkin player = Object.FindObjectOfType<PlayerController>().GetComponentInChildren<PlayerCharacterSkin>(true);
            // The in-game player is repainted with the bull's body colour at index 1, the value
            // set before the store opened.
            Assert.True(CharacterColorsDB.Instance.GetCurrentColor(CharacterType.Bull, CharacterColors.BodyColor).Equals(Paint(player, "body")));
            Assert.DoesNotContain("Error", log.ToString());
        }

        [Fact]
        public void EachMascotShowsThePanelThatFitsHowItUnlocks()
        {
            // With 30 dunks stored, the starting lion is already unlocked and shows the
            // customization panel.
            Assert.Contains("Customization/Text", OpenStore(() => PlayerPrefsAdapter.DunksCountForCharactersUnlocking = 30));
            Assert.Contains("LikePanel/Text", Run(Clicks("CharactersScroll.Next", 1)));
            // Without the app the web page opens, even after an earlier pause; when the app opens (the game pauses) it does not.
            Run("pause", "resume", "click CharacterForLikePanel.OnLikeButtonClick", "wait 2");
            // Here the game pauses right after the click, so no web page opens for this click.
            Run("click CharacterForLikePanel.OnLikeButtonClick", "pause", "wait 2");
            Assert.Contains("OpenURL: fb://page/1908747349371671\n", log.ToString());
            // Exactly one web fallback across both clicks.
            Assert.Equal(1, Count(log.ToString(), "OpenURL: https://www.facebook.com/mascotdunks\n"));
            Assert.False(PlayerData.Instance.IsCharacterUnlocked(CharacterType.Puppy));
            // The unlock is applied only once the game resumes after the pause.
            Assert.Contains("Customization/Text", Run("resume", "wait 1", "show"));
            Assert.True(PlayerData.Instance.IsCharacterUnlocked(CharacterType.Puppy));

            Assert.Contains("LordsOfGravityPanel/Text", Run(Clicks("CharactersScroll.Next", 1)));
            string claimable = Run(Clicks("CharactersScroll.Next", 1));
            // 30 dunks reach the required 25, so the claim button is shown.
            Assert.Contains("DunksInfo/ClaimButton: CLAIM\nStoreCanvas/DunksInfo/DunksCount: 30/25\n", claimable);
            string short50 = Run(Clicks("CharactersScroll.Next", 1));
            Assert.Contains("DunksInfo/NotAvailable/DunksCountInfo: SCORE 50\nStoreCanvas/DunksInfo/DunksCount: 30/50\n", short50);
            Assert.DoesNotContain("CLAIM", short50);
            // 30 of 50 dunks fills the bar to 30 / 50 = 0.6.
            Assert.Equal(0.6f, Store("DunksInfo/progressbar").GetComponent<Image>().fillAmount, 3);
            // Steps back to the claimable mascot, because the claim button belongs to that panel.
            Run("click CharactersScroll.Previous", "wait 1");
            Assert.Contains("Customization/Text", Run("click CharacterForDunksInfo.OnClaimButtonClicked", "wait 1", "show"));
            Assert.True(PlayerData.Instance.IsCharacterUnlocked(CharacterType.Bull));

            // Seven more Next clicks reach the first paid mascot. It shows only a buy button, with
            // no like, logo or dunk panels.
            string buy = Run(Clicks("CharactersScroll.Next", 7));
            Assert.Contains("MascotName/Name: WILDCAT\n", buy);
            Assert.Contains("BuyButton: BUY\n", buy);
            Assert.DoesNotContain("Panel/Text", buy);
            Assert.DoesNotContain("DunksInfo", buy);
        }

        [Fact]
        public void CustomizeCyclesPalettesRepaintsAndKeepsColoursAcrossLaunches()
        {
            OpenStore();
            // After one body click, two wear1 clicks and six wear2 clicks, the indices are 1, 2
            // and 0, so six clicks bring the wear2 palette back to its start.
            Run("click CustomizationMenu.SetNextBodyColor");
            Run(Clicks("CustomizationMenu.SetNextWear1Color", 2));
            Run(Clicks("CustomizationMenu.SetNextWear2Color", 6));
            CustomizationMenu menu = Object.FindObjectOfType<CustomizationMenu>();
            StoreCharacter shown = Object.FindObjectOfType<StoreCharacter>();
            string[] buttons = { "bodyButton", "wear1Button", "wear2Button" };
            string[] parts = { "body", "wear1", "wear2" };
            // The slot is cast to CharacterColors, which pairs body, wear1 and wear2 with the
            // array entries at 0, 1 and 2.
            for (int slot = 0; slot < 3; slot++)
            {
                Color current = CharacterColorsDB.Instance.GetCurrentColor(CharacterType.Lion, (CharacterColors)slot);
                Assert.True(current.Equals(Paint(menu, buttons[slot])));
                Assert.True(current.Equals(Paint(shown.GetComponentInChildren<PlayerCharacterSkin>(), parts[slot])));
            }
            // Quitting and booting again means the colours checked below come from saved data, not
            // from memory.
            Run("quit");

            OpenStore();
            Assert.Equal(1, PlayerData.Instance.GetCharacterColorIndex(CharacterType.Lion, CharacterColors.BodyColor));
            Assert.Equal(2, PlayerData.Instance.GetCharacterColorIndex(CharacterType.Lion, CharacterColors.Wear1Color));
            Assert.Equal(0, PlayerData.Instance.GetCharacterColorIndex(CharacterType.Lion, CharacterColors.Wear2Color));
            Color second = CharacterColorsDB.Instance.GetCurrentColor(CharacterType.Lion, CharacterColors.BodyColor);
            Assert.True(second.Equals(Paint(Object.FindObjectOfType<StoreCharacter>().GetComponentInChildren<PlayerCharacterSkin>(), "body")));
        }

        [Fact]
        public void BuyingAsksTheStoreWhichAnswersUnpaidAndNothingUnlocks()
        {
            Boot();
            Run("wait 1");
            string billing = "";
            // Records each "not paid" line and notes whether an object named Loading exists at
            // that moment. This shows the loading overlay was up while each request ran.
            Application.LogCallback onLog = (line, stack, type) =>
            {
                if (line.EndsWith("not paid")) billing += line + (Object.FindObjectsOfType<Transform>().Any(t => t.name == "Loading") ? " (loading)\n" : "\n");
            };
            Application.logMessageReceived += onLog;
            Run("click NoAdsButton.OnNoAdsButtonClick", "click MainSceneController.OnStoreButtonClick", "wait 1");
            // With only the lion unlocked, nine Next clicks reach the wildcat before Buy.
            Run(Clicks("CharactersScroll.Next", 9).Append("click StoreSceneManager.OnBuyButtonClick").ToArray());
            // Buying the sky hawk is logged under the product id PredatorFix, not under the
            // mascot's name.
            string hawk = Run(Clicks("CharactersScroll.Next", 2).Append("click StoreSceneManager.OnBuyButtonClick").ToArray());
            Run("click PlatiniumMemberButton.OnPlatiniumMemberButtonClick");
            Application.logMessageReceived -= onLog;

            // Exactly these three lines in this order: the platinum click adds none before the
            // listener is removed.
            Assert.Equal("store: NoAds not paid (loading)\nstore: WildCat not paid (loading)\nstore: PredatorFix not paid (loading)\n", billing);
            // The overlay is gone once the requests are answered.
            Assert.DoesNotContain("Loading", Run("show"));
            Assert.Contains("MascotName/Name: SKY HAWK\nStoreCanvas/NextDrawButton", hawk);
            Assert.Contains("BuyButton: BUY", hawk);
            Assert.False(PlayerData.Instance.IsCharacterUnlocked(CharacterType.Cat) || PlayerData.Instance.IsCharacterUnlocked(CharacterType.Hawk));
            // The unpaid no-ads purchase leaves full-screen ads switched on.
            Assert.True(AdAdapter.GetInstance().SupportFullScreen);
            Assert.Contains("Error: NOT CONNECTED TO IAP\n", log.ToString());

            // Only a test's own call completes a purchase; the store then shows the mascot as unlocked.
            IAPManager.GetInstance().GetComponent<ProductManager>().CompletePurchaseForTest("PredatorFix", false);
            string bought = Run("wait 1", "show");
            Assert.Contains("Customization/Text", bought);
            Assert.DoesNotContain("BuyButton", bought);
        }

        [Fact]
        public void PrizeMachineSpendsThePriceAndUnlocksAndSelectsALockedMascot()
        {
            string store = OpenStore(() => PlayerData.Instance.SetCoinsCount(450));
            // Read before the draw, because the winner is then unlocked and the check below needs
            // the earlier list.
            var prizes = PrizeMachine.GetPrizes();
            Assert.Contains("NextDrawButton/Available: PRIZE MACHINE\nStoreCanvas/NextDrawProgressbar/FillAmount: 450/200\n", store);

            Assert.Contains("scenes: Boot GameScene PrizeMachineScene\n", Run("click NextDrawButton.OnPrizeMachineButtonClick", "wait 0.5", "show"));
            // The 200-coin price is taken as soon as the machine scene loads: 450 - 200 = 250.
            Assert.Equal(250, PlayerData.Instance.GetCoinsCount());
            // Three seconds is long enough for the draw to finish and return to the store.
            store = Run("wait 3", "show");

            CharacterType won = PlayerPrefsAdapter.SelectedCharacter;
            Assert.Contains(won, prizes);
            Assert.True(PlayerData.Instance.IsCharacterUnlocked(won));
            Assert.Contains("scenes: Boot GameScene StoreScene\n", store);
            Assert.Contains("MascotName/Name: " + CharacterSkinsInfoDB.Instance.GetSkinInfo(won).InGameName + "\nStoreCanvas/Customization/Text", store);
            // 250 coins still cover the unchanged 200 price.
            Assert.Contains("FillAmount: 250/200\n", store);
            Assert.Contains("analytics: PlayerInfo / CharacterUnlocked / Characters-2 [0]\n", log.ToString());
        }

        // The draw's price: remote prices when valid (else 200), halved for VIP, picked by the unlocked count
        // (the last price past the end); available from coins equal to the price; hidden once nothing is left to win.
        [Theory]
        [InlineData(null, false, 0, 0, "0/200")]
        [InlineData("100,x", false, 0, 199, "199/200")]
        [InlineData("100,300,500", false, 0, 100, "100/100")]
        [InlineData("100,300,500", true, 1, 149, "149/150")]
        [InlineData("100,300,500", false, 4, 499, "499/500")]
        [InlineData(null, false, 23, 999, null)]
        public void DrawPriceFollowsRemotePricesVipAndUnlockedCount(string remote, bool vip, int prizesWon, int coins, string fill)
        {
            // Rows traced: no remote value gives 200. "100,x" is invalid and gives 200. With none
            // won the price is 100. VIP with one won gives 300 / 2 = 150. Four won is past the
            // list and gives 500. With 23 won the button is hidden.
            string store = OpenStore(() =>
            {
                if (remote != null) RemoteSettings.Set("DrawPrices", remote);
                if (vip)
                {
                    BuyVIP();
                }
                // Unlocks the first prizesWon prizes, which raises the unlocked count that picks
                // the price.
                PrizeMachine.GetPrizes().Take(prizesWon).ToList().ForEach(PlayerData.Instance.Unlock);
                PlayerData.Instance.SetCoinsCount(coins);
            });
            // Only the 100/100 row has coins equal to the price; every other shown row is one coin
            // short.
            string button = fill == "100/100" ? "Available: PRIZE MACHINE" : "NotAvailable: NOT ENOUGH COINS";
            if (fill == null) Assert.DoesNotContain("NextDraw", store);
            else Assert.Contains("NextDrawButton/" + button + "\nStoreCanvas/NextDrawProgressbar/FillAmount: " + fill + "\n", store);
        }
    }
}
