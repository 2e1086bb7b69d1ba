/*
 * Tests for custom font text, the free gift timer, the right offer, level colours, section choice,
 * image effects and player pieces, run on the host engine. Each test first calls HostHooks.Reset
 * or Boot. It then either builds objects itself with Root, Child, Set and Activate, or drives the
 * booted game with Run commands. Time is stepped with Frames before asserting on positions,
 * colours, material values, text and active state. Set writes fields by their names, and a few
 * private handlers are invoked through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static CustomFontText;
using static LevelDB;
using static SceneKit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    // Issue: custom font text, free gift, right offer, level and sections, effects. What no scene holds is built here.
    public class ComponentTests : HostTest
    {
        /// <summary>
        /// The blink tests cycle through these in this order, so a count of steps reads as a
        /// colour: step 0 Red, 1 Green, 2 Blue, 3 Red again.
        /// </summary>
        static readonly Color Red = Color.red, Green = new Color(0, 1, 0), Blue = Color.blue;

        // A root with one component, its fields set, then activated (Awake, OnEnable).
        static T Make<T>(params object[] fields) where T : Component
        {
            GameObject go = Root(typeof(T).Name, typeof(T));
            // Fields are set before Activate, so Awake and OnEnable run with them already in
            // place.
            Set(go.GetComponent<T>(), fields);
            Activate(go);
            return go.GetComponent<T>();
        }

        /// <summary>
        /// Every timing below goes through here: Frames(0.3f) asks the host to run 0.3 seconds of
        /// frames before the next assertion.
        /// </summary>
        static void Frames(float seconds) => GameHost.Wait(seconds);

        // The first object, active or not, whose path ends with path.
        static GameObject Find(string path)
        {
            // Scenes are searched in load order, so an object in an earlier scene wins over one
            // with the same path in a later scene.
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                foreach (Transform t in SceneManager.GetSceneAt(i).GetRootGameObjects().SelectMany(r => r.GetComponentsInChildren<Transform>(true)))
                {
                    string full = t.name;
                    // Walks up to the root, prefixing each parent's name, so a grandchild gives a
                    // path such as A/B/C.
                    for (Transform p = t.parent; p != null; p = p.parent) full = p.name + "/" + full;
                    // The leading slash makes a match start at a name boundary: "PlayButton"
                    // matches "Canvas/PlayButton" but not "Canvas/BigPlayButton", and a longer
                    // path such as "DunkUnlockedAnimation/PlayButton" pins the parent too.
                    if (("/" + full).EndsWith("/" + path)) return t.gameObject;
                }
            }
            return null;
        }

        static CustomFontText Text(string text, TextAlignement align = default, CustomFontType font = default)
        {
            // Each call makes a fresh Canvas root holding one label.
            GameObject canvas = Root("Canvas", typeof(Canvas));
            CustomFontText label = Scenes.Label(canvas, "Label", text);
            // The label's properties are set before Activate, so they are in place before its
            // Awake and OnEnable run.
            label.prop.align = align;
            label.prop.fontType = font;
            // Leaning is switched on for Font2 only, which the leaning asserts in the first test
            // depend on.
            label.prop.isLeaning = font == CustomFontType.Font2;
            Activate(canvas);
            return label;
        }

        static Image[] Letters(CustomFontText label, string waterfall = "LettersWaterfall")
        {
            // Letters are Image children under the named waterfall child, inactive ones included.
            return At(label.transform, waterfall).GetComponentsInChildren<Image>(true);
        }

        static string Xy(CustomFontText label)
        {
            // One "x,y" pair per letter in child order, joined by spaces, e.g. "60,0 320,0" for
            // two letters on one line.
            return string.Join(" ", Letters(label).Select(l => l.transform.localPosition.x + "," + l.transform.localPosition.y));
        }

        [Fact]
        public void FontTextLaysLettersOutFromTheDefinition()
        {
            HostHooks.Reset();
            // Font1: steps of (10 * average width / 47 + 3) * size 20, the first one 3 * 20; a space adds 30 * 20.
            Assert.Equal("60,0 320,0", Xy(Text("ab", TextAlignement.Left)));
            // The space adds 30 * 20 = 600 to the step: 60 + 260 + 600 = 920.
            Assert.Equal("60,0 920,0", Xy(Text("A B", TextAlignement.Left)));
            // Only two pairs come back, so # gives no letter and takes no place, and "A#B" lays
            // out as "ab" does.
            Assert.Equal("60,0 320,0", Xy(Text("A#B", TextAlignement.Left)));
            // Centre alignment shifts the left layout by -160 on x, half of the right shift.
            Assert.Equal("-100,0 160,0", Xy(Text("AB")));
            // Right alignment shifts it by -320, so the last letter sits at x 0.
            Assert.Equal("-260,0 0,0", Xy(Text("AB", TextAlignement.Right)));
            // Font2 leans: each step rises by 0.1 of itself, and alignment moves on both axes.
            CustomFontText leaning = Text("A!", TextAlignement.Center, CustomFontType.Font2);
            // The rises are 0.1 * 60 = 6 and 0.1 * 260 = 26, so y is 6 and then 32 before
            // alignment. Centring moves y by -16, giving -10 and 16, while x matches the plain
            // centred "AB".
            Assert.Equal("-100,-10 160,16", Xy(leaning));
            Assert.Equal("wykrzyknik", Letters(leaning)[1].sprite.name);
            Assert.Equal(0.2f, Letters(leaning)[0].material.GetFloat("_LeanX"), 4);
            Assert.Equal(2, Letters(leaning)[0].transform.localScale.x);
        }

        [Fact]
        public void FontTextFollowsItsOutlineGradientAndButton()
        {
            HostHooks.Reset();
            CustomFontText label = Text("AB");
            // Outline is on by default: the outline waterfall is active and its letters are drawn
            // larger, at scale 2.25.
            Assert.True(At(label.transform, "OutlinesWaterfall").gameObject.activeSelf);
            Assert.Equal(2.25f, Letters(label, "OutlinesWaterfall")[0].transform.localScale.x, 4);
            // By default the letter material's bottom colour is red.
            Assert.True(Letters(label)[0].material.GetColor("_BotColor").Equals(Red));

            Material[] old = { Letters(label)[0].material, Letters(label, "OutlinesWaterfall")[0].material };
            label.prop.isOutline = false;
            label.prop.isGradient = true;
            // The button is added to the Canvas root, the label's parent, and linked through prop
            // so that the letters follow its state.
            label.prop.button = label.transform.parent.gameObject.AddComponent<ButtonWithStates>();
            label.prop.isButton = true;
            // Refresh makes the label apply the changed prop values; the checks wait one frame
            // after it.
            label.Refresh();
            Frames(0.1f);
            Assert.False(At(label.transform, "OutlinesWaterfall").gameObject.activeSelf);
            // The old letters' material copies go with them.
            Assert.True(old.All(m => m == null));
            Material letter = Letters(label)[0].material;
            // With the gradient on, the bottom colour follows prop.botColor, and an idle button
            // leaves the highlight black.
            Assert.True(letter.GetColor("_BotColor").Equals(label.prop.botColor) && letter.GetColor("_HighlightColor").Equals(Color.black));

            // HostPress only sets the pointer flag; IsPressed also needs the button active,
            // enabled and interactable, so the colour checked next comes from the definition's
            // highlight.
            label.prop.button.HostPress(true);
            Frames(0.1f);
            Assert.True(letter.GetColor("_HighlightColor").Equals(label.Def.GetHighlightColor()));
            // Turning interactable off makes IsPressed false even with the pointer still down, so
            // the highlight goes back to black and the letters go fully grey.
            label.prop.button.interactable = false;
            Frames(0.1f);
            Assert.True(letter.GetColor("_HighlightColor").Equals(Color.black) && letter.GetFloat("_Grayscale") == 1);

            // The blink cycles the top colour of its targets, from the first colour on each enable.
            CustomFontBlink blink = Make<CustomFontBlink>("targets", new[] { label }, "colors", new[] { Red, Green, Blue }, "timeSpan", 0.25f);
            // With a 0.25 s span, 0.55 s passes two steps, Red to Green at 0.25 and Green to Blue
            // at 0.5, and the letters' top colour follows.
            Frames(0.55f);
            Assert.True(label.prop.topColor.Equals(Blue) && Letters(label)[0].material.GetColor("_TopColor").Equals(Blue));
            // Deactivating and reactivating the object runs OnEnable again, and the check right
            // after, with no frame between, already sees Red.
            blink.gameObject.SetActive(false);
            blink.gameObject.SetActive(true);
            Assert.True(label.prop.topColor.Equals(Red));
            // Disabling the component alone stops its cycle too: one step per span once it is on again.
            blink.enabled = false;
            blink.enabled = true;
            // 0.3 s holds one 0.25 s span, giving Green; a second cycle left running from before
            // would step twice and reach Blue.
            Frames(0.3f);
            Assert.True(label.prop.topColor.Equals(Green));
        }

        [Fact]
        public void FreeGiftShowsTheTimerUntilItsWaitIsOver()
        {
            Boot();
            GameObject root = Root("FreeGift", typeof(FreeGift));
            GameObject timer = Child(root, "TimerSkin", typeof(Text)), button = Child(root, "ButtonSkin", typeof(Text));
            // Waits are given in minutes, one entry per gift collected: 60 for the first and 120
            // for the next.
            FreeGift gift = Set(root.GetComponent<FreeGift>(), "freeGiftValue", 25, "nextGiftTimeInMinutes", new[] { 60f, 120f }, "timerSkin", timer,
                "buttonSkin", button, "timerText", timer.GetComponent<Text>(), "rewardValue", button.GetComponent<Text>());
            Activate(root);
            // Init runs after Activate; on a fresh boot the gift is ready, so the button shows the
            // reward value, 25.
            gift.Init();
            Assert.True(button.activeSelf && !timer.activeSelf);
            Assert.Equal("25", button.GetComponent<Text>().text);

            // Collecting adds the gift's coins and restarts the timer with the next, longer wait.
            int coins = PlayerData.Instance.GetCoinsCount();
            gift.OnRewardButtonClick();
            Assert.Equal(coins + 25, PlayerData.Instance.GetCoinsCount());
            Frames(0.1f);
            Assert.True(timer.activeSelf && !button.activeSelf);
            // Just under 120 minutes remain, so the timer reads 1:59 and some seconds.
            Assert.StartsWith("1:59:", timer.GetComponent<Text>().text);

            // Past the last entry the last wait repeats: 90 minutes of 120 leave half an hour.
            PlayerPrefsAdapter.FreeGiftsCollected = 5;
            // With 5 collected the wait is the last entry, 120 minutes. It reads 0:29 rather than
            // 0:30 because some seconds have gone since the collect time was set.
            PlayerPrefsAdapter.DailyGiftCollectedTime = DateTime.UtcNow.AddMinutes(-90);
            gift.Init();
            Assert.StartsWith("0:29:", timer.GetComponent<Text>().text);
            // 121 minutes is past the 120-minute wait, so Init shows the button again.
            PlayerPrefsAdapter.DailyGiftCollectedTime = DateTime.UtcNow.AddMinutes(-121);
            gift.Init();
            Assert.True(button.activeSelf && !timer.activeSelf);
        }

        [Fact]
        public void RightOfferShowsTheVideoGiftThenRollsAvailableOffers()
        {
            Boot();
            GameObject root = Root("RightOffer", typeof(RightOfferInMainScene));
            VideoGift video = Child<VideoGift>(root, "VideoGift");
            RateMe rateMe = Child<RateMe>(root, "RateMe");
            Share share = Child<Share>(root, "Share");
            // All three start hidden, so the asserts show only what Init and the clicks turn on.
            new[] { video.gameObject, rateMe.gameObject, share.gameObject }.SetActive(false);
            RightOfferInMainScene offer = Set(root.GetComponent<RightOfferInMainScene>(), "videoGift", video, "simpleOffers", new SimpleOffer[] { rateMe, share });
            Activate(root);
            int refreshed = 0;
            // The counter records each call of the refresh callback.
            offer.Init(() => refreshed++, null);
            Assert.True(video.gameObject.activeSelf);

            // The click callback handed to offers hides the gift and shows one available offer.
            MethodInfo click = typeof(RightOfferInMainScene).GetMethod("OnOfferClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(offer, null);
            // Unequal activeSelf values mean exactly one of RateMe and Share is shown.
            Assert.True(refreshed == 1 && !video.gameObject.activeSelf && rateMe.gameObject.activeSelf != share.gameObject.activeSelf);
            // After RateMe's own button is clicked, every later click shows Share; five rounds
            // give RateMe a chance to show if it were still among the choices.
            rateMe.OnButtonClick();
            for (int i = 0; i < 5; i++)
            {
                click.Invoke(offer, null);
                Assert.True(share.gameObject.activeSelf && !rateMe.gameObject.activeSelf);
            }
        }

        [Fact]
        public void LevelDBGivesTheCurrentLevelsColoursAndWrapsLevels()
        {
            Boot();
            // The booted game runs for a second before its objects are looked up.
            Run("wait 1");
            LevelDB levels = Object.FindObjectOfType<LevelDB>();
            // GetCurrentLevel gives a LevelEnum, cast here to the int index that GetLevel takes.
            LevelConfig current = levels.GetLevel((int)levels.GetCurrentLevel());
            Assert.NotEmpty(Object.FindObjectsOfType<EjectorActionObject>());
            Assert.All(Object.FindObjectsOfType<EjectorActionObject>(), t => Assert.True(t.GetComponent<SpriteRenderer>().color.Equals(current.trampoline)));
            // Both asserts hold when six levels sit at indexes 0 to 5: 7 wraps to 1 and -1 to 5.
            Assert.Equal(LevelEnum.level2, levels.GetLevel(7).levelEnum);
            Assert.Equal(LevelEnum.level6, levels.GetLevel(-1).levelEnum);

            // Half way between two levels' colours; the floor is the target's.
            Func<Color, LevelConfig> config = c => new LevelConfig { trampoline = c, floor = new FloorConfig(),
                billboardColor = new BillboardColor { ad = c, bg = c } };
            // Red (1,0,0) and Blue (0,0,1) at t = 0.5 meet at (0.5, 0, 0.5).
            LevelConfig to = config(Blue), half = LevelConfig.Lerp(config(Red), to, 0.5f);
            Color purple = new Color(0.5f, 0, 0.5f);
            Assert.True(half.trampoline.Equals(purple) && half.billboardColor.bg.Equals(purple) && half.floor == to.floor);

            // Test mode keeps one level whatever is asked.
            Set(levels, "isTest", true, "testLevel", LevelEnum.level3);
            levels.SetCurrentLevel(LevelEnum.level1);
            Assert.Equal(LevelEnum.level3, levels.GetCurrentLevel());
            // In test mode the upward trampoline colour matches the trampoline of level index 0.
            Assert.True(levels.GetTrampolineUp().Equals(levels.GetLevel(0).trampoline));
        }

        [Theory]
        [InlineData("Start:Hard,Easy1:Hard,Easy2:Hard,Hard1:Easy", true)]
        [InlineData("Start:Hard,Easy1:Hard,Easy2:Hard,Hard1:Bogus", false)]
        public void RemoteDifficultiesChooseTheRunsSections(string remote, bool valid)
        {
            Boot();
            // Set before the run starts, so the run that reads it sees this value.
            RemoteSettings.Set("SectionsDifficulty", remote);
            // Start is clicked after a one-second wait, and half a second more lets the run's
            // sections be built.
            Run("wait 1", "click MainSceneController.OnStartButtonClick", "wait 0.5");
            // The names of every Section in the scene at that moment.
            SectionName[] run = Object.FindObjectsOfType<Section>().Select(s => s.SectionName).ToArray();
            Assert.Equal(SectionName.Start, run[0]);
            // At score 0 only easy sections come: remotely that is Hard1 alone; an invalid value keeps the local ones.
            Assert.All(run.Skip(1), name => Assert.Equal(valid, name == SectionName.Hard1));
            // Neither value logs an error, not even the bad one.
            Assert.DoesNotContain("Error", log.ToString());
        }

        [Fact]
        public void SectionsLibrariesKeepFindAndCheckSections()
        {
            HostHooks.Reset();
            GameObject prefabs = Prefabs();
            // Child<Section> makes prefab children; Set gives them their names and, for Hard1, a
            // difficulty.
            Section start = Set(Child<Section>(prefabs, "Start"), "sectionName", SectionName.Start);
            Section hard = Set(Child<Section>(prefabs, "Hard1"), "sectionName", SectionName.Hard1, "difficulty", SectionDifficulty.Hard);
            var sections = new List<Section> { start, hard };

            SectionsPrefs prefs = new SectionsPrefs(sections);
            // With nothing saved yet, Load gives null, not an empty list.
            Assert.Null(prefs.Load());
            prefs.Save(new List<Section> { hard, start });
            // Load keeps the saved order, hard before start.
            Assert.Equal(new[] { hard, start }, prefs.Load());
            // A stored set naming no known section loads as an empty list rather than null.
            PlayerPrefsAdapter.CurrentSectionsSet = "Gone;";
            Assert.Empty(prefs.Load());

            // A testing section replaces the list; a random one comes from the list; a duplicate name is reported.
            GameObject level = Root("Level", typeof(SectionSelector), typeof(SectionsFactory), typeof(DifficultyProgression));
            // useRemoteData false keeps the selector on the local list, and testingSection
            // overrides that list.
            SectionSelector selector = Set(level.GetComponent<SectionSelector>(), "useRemoteData", false, "sections", sections, "testingSection", hard,
                "progressionController", level.GetComponent<DifficultyProgression>(), "factory", level.GetComponent<SectionsFactory>());
            Activate(level);
            selector.Init(null);
            Assert.Equal(SectionName.Hard1, selector.GetFirstSection().SectionName);
            // The testing section is given both first and next.
            Assert.Equal(SectionName.Hard1, selector.GetNextSection(0).SectionName);
            // With testingSection cleared, randomSection on and a list holding Start twice, every
            // pick is Start, and the coherence check logs the duplicate.
            Set(selector, "testingSection", null, "randomSection", true, "sections", new List<Section> { start, start });
            selector.Init(null);
            Assert.Equal(SectionName.Start, selector.GetNextSection(0).SectionName);
            Assert.Contains("Error: SectionsCoherenceChecker. Duplicate section: Start", log.ToString());
        }

        [Fact]
        public void ImageEffectsAnimateOverTime()
        {
            HostHooks.Reset();
            Sprite[] sprites = Enumerable.Range(0, 3).Select(i => Sprite.Create(new Texture2D(8, 8) { name = "Frame" + i })).ToArray();
            Image gif = Root("Gif", typeof(Image), typeof(GifAnimation)).GetComponent<Image>();
            // At 4 fps each frame lasts 0.25 s, the same as the blink's span, so both advance
            // together.
            Set(gif.GetComponent<GifAnimation>(), "sprites", sprites, "fps", 4f);
            Image blinking = Root("Blink", typeof(Image), typeof(ImageColorBlink)).GetComponent<Image>();
            Set(blinking.GetComponent<ImageColorBlink>(), "colors", new[] { Red, Green, Blue }, "timeSpan", 0.25f);
            Func<float, AnimationCurveScaled> curve = top => new AnimationCurveScaled { curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, top)) };
            ShiningStarEffect star = Root("Star", typeof(ShiningStarEffect)).GetComponent<ShiningStarEffect>();
            star.transform.localScale = Vector3.one * 2;
            Set(star, "scaleCurve", curve(2), "rotationCurve", curve(90), "delay", 0.5f, "spanBetween", 1f);
            MessageAnimator message = Make<MessageAnimator>("animCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 100)));
            // The three roots are activated together after all their fields are set; the message
            // was already activated by Make.
            Activate(gif.gameObject, blinking.gameObject, star.gameObject);
            Assert.Equal("Frame0", gif.sprite.name);
            Assert.True(blinking.color.Equals(Red));

            // At 0.3 s one frame and one blink step have passed (Frame1, Green), while the star is
            // still at scale 0 and the message at x 0.
            Frames(0.3f);
            Assert.Equal("Frame1", gif.sprite.name);
            Assert.True(blinking.color.Equals(Green));
            Assert.Equal(0, star.transform.localScale.x);
            Assert.Equal(0, message.msgTr.localPosition.x);
            // At 0.8 s, 0.8 / 0.25 = 3.2, so three steps, which wrap both the frames and the
            // colours back to their first, Frame0 and Red.
            Frames(0.5f);
            Assert.Equal("Frame0", gif.sprite.name);
            Assert.True(blinking.color.Equals(Red));
            // At 1.0 s the star is half way through its curves: 45 degrees of rotation, whose
            // quaternion z is sin(22.5°) = sin(π/8).
            Frames(0.2f);
            Assert.Equal(2, star.transform.localScale.x, 4);
            Assert.Equal(Mathf.Sin(Mathf.PI / 8), star.transform.localRotation.z, 3);
            // At 1.6 s the star is back at scale 0 and the message is part way along its curve; at
            // 2.2 s the message is back at the origin.
            Frames(0.6f);
            Assert.Equal(0, star.transform.localScale.x);
            Assert.InRange(message.msgTr.localPosition.x, 50, 70);
            Frames(0.6f);
            Assert.Equal(Vector3.zero, message.msgTr.localPosition);

            // Disabling the blink alone stops its cycle: one step per span once it is on again.
            blinking.GetComponent<ImageColorBlink>().enabled = false;
            blinking.GetComponent<ImageColorBlink>().enabled = true;
            // 0.3 s after re-enabling gives Green, one span past Red.
            Frames(0.3f);
            Assert.True(blinking.color.Equals(Green));
        }

        [Fact]
        public void ImagesTakeLeanAndButtonStatesIntoTheirMaterials()
        {
            HostHooks.Reset();
            GameObject canvas = Root("Canvas", typeof(Canvas));
            canvas.transform.localScale = Vector3.one * 0.8975f;
            ImageLean lean = Set(Child<ImageLean>(canvas, "Lean"), "type", ImageLean.ImageLeanEnum.Type2);
            lean.gameObject.AddComponent<Image>();
            ButtonWithStatesNoSounds button = Child<ButtonWithStatesNoSounds>(canvas, "Button");
            ImageFromButtonAdjuster adjuster = Set(Child<ImageFromButtonAdjuster>(button.gameObject, "Icon"), "button", button);
            Activate(canvas);
            Frames(0.1f);

            // Twice the reference canvas scale halves the stored lean (0.3, 0.05); writing back undoes the scaling.
            Material material = lean.GetComponent<Image>().material;
            // 0.3 / 2 = 0.15 and 0.05 / 2 = 0.025.
            Assert.Equal(0.15f, material.GetFloat("_LeanX"), 4);
            Assert.Equal(0.025f, material.GetFloat("_LeanY"), 4);
            material.SetFloat("_LeanX", 0.2f);
            lean.SetDefinitionLean();
            // The 0.2 written into the material is scaled back up: 0.2 * 2 = 0.4 in the Type2
            // definition.
            Assert.Equal(0.4f, DBProvider.GetImageLeanDefinition(ImageLean.ImageLeanEnum.Type2).LeanFactor.x, 4);

            Material icon = adjuster.GetComponent<Image>().material;
            // An idle, interactable button leaves the icon's highlight black and its grayscale at
            // 0.
            Assert.True(icon.GetColor("_HighlightColor").Equals(Color.black) && icon.GetFloat("_Grayscale") == 0);
            button.HostPress(true);
            Frames(0.1f);
            // A press sets the icon highlight to a grey of 0.35.
            Assert.True(icon.GetColor("_HighlightColor").Equals(new Color(0.35f, 0.35f, 0.35f)));
            button.interactable = false;
            Frames(0.1f);
            // Once the button is not interactable, IsPressed is false, so the highlight is black
            // again and grayscale is 1.
            Assert.True(icon.GetColor("_HighlightColor").Equals(Color.black) && icon.GetFloat("_Grayscale") == 1);
        }

        [Fact]
        public void MenuPiecesSwitchBackgroundAndShowTrickPopup()
        {
            HostHooks.Reset();
            GameObject menu = Root("Menu");
            // The child order starts as Buttons, Background, Popup, which the index asserts below
            // depend on.
            Child(menu, "Buttons");
            MainSceneBackground background = Child<MainSceneBackground>(menu, "Background");
            Set(background, "bg", background.gameObject.AddComponent<Image>(), "mainSceneBG", Red, "OptionsSceneBG", Blue);
            NewTrickUnlockedPopup popup = Child<NewTrickUnlockedPopup>(menu, "Popup");
            Transform spawn = Child(popup.gameObject, "SpawnPoint").transform;
            Set(popup, "trickNameSpawnPoint", spawn);
            popup.gameObject.SetActive(false);
            Activate(menu);

            background.SetAsMainSceneBG();
            // Main-scene mode moves the background to the front, index 0, and colours it Red.
            Assert.True(menu.transform.GetChild(0) == background.transform && background.GetComponent<Image>().color.Equals(Red));
            background.SetAsOptionsSceneBG();
            // Options mode moves it to index 2, last of the three children, and colours it Blue.
            Assert.True(menu.transform.GetChild(2) == background.transform && background.GetComponent<Image>().color.Equals(Blue));

            // The popup shows a copy of the name art until OK calls back and hides it.
            int ok = 0;
            popup.Init(() => ok++);
            // The TrickInfo's dunkName is a prefab child; the popup shows a copy of it under the
            // spawn point.
            popup.Display(Set(new TrickInfo(), "dunkName", Child(Prefabs(), "TomahawkName")));
            Assert.True(popup.gameObject.activeSelf);
            Assert.Equal("TomahawkName(Clone)", spawn.GetChild(0).name);
            popup.OnButtonClick();
            Frames(0.1f);
            // OK runs the callback once, hides the popup and removes the copy, checked after a
            // frame.
            Assert.True(ok == 1 && !popup.gameObject.activeSelf && spawn.childCount == 0);
        }

        [Fact]
        public void ShadowsFollowThePlayerAndGoOffOnItsCollision()
        {
            HostHooks.Reset();
            GameObject player = Root("Player", typeof(BoxCollider2D));
            player.transform.position = new Vector3(3, 1, 0);
            // The shadow is made before Init and before the player is active; Init hands it the
            // player's transform through PlayerTransform.
            PlayerShadow shadow = Make<PlayerShadow>("maxYDistance", 2f, "altitudeScaler", 0.5f);
            shadow.Init(new PlayerTransform(player.transform));
            Activate(player);
            player.transform.position = new Vector3(5, 4, 0);
            Frames(0.1f);
            // The shadow's x follows the player's exactly, while its y comes from the player's
            // through maxYDistance and altitudeScaler: player y 4 gives 2, and 1.5 gives 1.75.
            Assert.Equal(new Vector3(5, 2, 0), shadow.transform.position);
            player.transform.position = new Vector3(6, 1.5f, 0);
            Frames(0.1f);
            Assert.Equal(new Vector3(6, 1.75f, 0), shadow.transform.position);

            ShadowDeactivator deactivator = Make<ShadowDeactivator>();
            SkeletonAnimation skeleton = deactivator.gameObject.AddComponent<SkeletonAnimation>();
            deactivator.Init(skeleton, new[] { shadow.gameObject });
            Collision2D hit = new Collision2D(player.GetComponent<BoxCollider2D>());
            // OnCollisionEnter2D is private and no physics runs in the host, so the test calls it
            // by reflection.
            MethodInfo collide = typeof(ShadowDeactivator).GetMethod("OnCollisionEnter2D", BindingFlags.NonPublic | BindingFlags.Instance);
            collide.Invoke(deactivator, new object[] { hit });
            // A hit from an object not on the Player layer leaves the shadow on and starts no
            // animation.
            Assert.True(shadow.gameObject.activeSelf && skeleton.state.tracks.Count == 0);
            player.layer = LayerMask.NameToLayer("Player");
            collide.Invoke(deactivator, new object[] { hit });
            // Once the collider's object is on the Player layer, the shadow goes off and track 0
            // plays ShadowOff.
            Assert.True(!shadow.gameObject.activeSelf && skeleton.state.tracks[0] == "ShadowOff");

            // Every ragdoll body, inactive ones too, turns continuous.
            GameObject ragdoll = Root("Ragdoll");
            Child(ragdoll, "Arm", typeof(Rigidbody2D));
            Child(Child(ragdoll, "Leg"), "Foot", typeof(Rigidbody2D)).SetActive(false);
            new RagdollCustomizer(ragdoll.transform).Customize();
            Assert.All(ragdoll.GetComponentsInChildren<Rigidbody2D>(true), b => Assert.Equal(CollisionDetectionMode2D.Continuous, b.collisionDetectionMode));
        }

        [Fact]
        public void ClaimedDunkFadesThePlayButtonInAfterItsDelay()
        {
            Boot();
            // The last unlock is set 31 minutes back before the game runs.
            PlayerPrefsAdapter.LastTrickUnlockTime = DateTime.UtcNow.AddMinutes(-31);
            // Claim is clicked after one second, then 0.9 s passes before the play button is
            // checked.
            Run("wait 1", "click NewTrickUnlocker.OnClaimButtonClick", "wait 0.9");
            CanvasGroup play = Find("DunkUnlockedAnimation/PlayButton").GetComponent<CanvasGroup>();
            // 0.9 s after the claim the button is still fully transparent.
            Assert.Equal(0, play.alpha);
            // show returns the scene listing as text, which must hold the unlocked name line; by
            // 1.25 s after the claim the fade is about half way.
            Assert.Contains("DunkUnlockedAnimation/UnlockedDunkName: TOMAHAWK\n", Run("wait 0.35", "show"));
            Assert.InRange(play.alpha, 0.4f, 0.6f);
            Run("wait 0.3");
            // By 1.55 s after the claim the fade is complete.
            Assert.Equal(1, play.alpha);
        }

        [Fact]
        public void PauseButtonShowsOnlyDuringARun()
        {
            Boot();
            Run("wait 1");
            // Find reaches the button although it is inactive.
            GameObject pause = Find("PauseButton");
            Assert.False(pause.activeSelf);
            Run("click MainSceneController.OnStartButtonClick", "wait 0.5");
            // Starting a run turns the pause button on.
            Assert.True(pause.activeSelf);
        }
    }
}
