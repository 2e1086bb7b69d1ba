/*
 * Builds the main menu as one inactive canvas root holding the score panel, an upper menu with its
 * trick unlocker and video gift, the store, play, options, ranking, VIP and no-ads buttons, and a
 * hidden licence panel. Most buttons are CustomFontText labels. Slide animations are
 * BaseCanvasAnimation components added by Animation, and one of them is shared between the upper
 * menu and the scene's start list. MainSceneController receives the panels, and a single Activate
 * at the end fills empty references and enables the canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;
using static Scenes;

// The main menu: score and coins, the upper menu (trick unlocker or video gift), the menu buttons and the licence panel.
public static class MainSceneBuilder
{
    public static void Build()
    {
        GameObject canvas = Canvas("MainCanvas", out SceneRatioAdjuster ratio);

        MainSceneScoreAndCoins scoreAndCoins = Child<MainSceneScoreAndCoins>(canvas, "ScoreAndCoins");
        Set(scoreAndCoins, "coinsValue", Label(scoreAndCoins.gameObject, "Coins", null), "highScoreValue", Label(scoreAndCoins.gameObject, "HighScore", null),
            "lastScoreValue", Label(scoreAndCoins.gameObject, "LastScore", null, 40));

        GameObject upper = Child(canvas, "UpperMenu", typeof(MainSceneUpperMenu), typeof(MainSceneUpperMenuAnimation));
        // This enter animation is kept in a variable because it is also listed among the scene's
        // start animations below.
        BaseCanvasAnimation enter = Animation(upper, false);
        // Two BaseCanvasAnimation components end up on the same object, told apart only by their
        // exit flag.
        Set(upper.GetComponent<MainSceneUpperMenuAnimation>(), "enterAnimation", enter, "exitAnimation", Animation(upper, true));
        VideoGift videoGift = Set(Child<VideoGift>(upper, "VideoGift"), "coins", 50);
        Label(videoGift.gameObject, "Text", "FREE COINS");
        Set(upper.GetComponent<MainSceneUpperMenu>(), "trickUnlocker", TrickUnlocker(upper), "videoGift", videoGift,
            "animations", upper.GetComponent<MainSceneUpperMenuAnimation>());

        StoreButtonBlink store = Child<StoreButtonBlink>(canvas, "StoreButton");
        Label(store.gameObject, "Text", "STORE");
        Set(store, "blink", Label(store.gameObject, "Blink", "!").gameObject);
        GameObject play = Label(canvas, "PlayButton", "PLAY", 40).gameObject;
        GameObject options = Label(canvas, "OptionsButton", "OPTIONS").gameObject;
        GameObject leaderboards = Label(canvas, "LeaderboardsButton", "RANKING").gameObject;
        GameObject vip = Label(canvas, "VIPButton", "VIP").gameObject;
        NoAdsButton noAds = Child<NoAdsButton>(canvas, "NoAdsButton");
        Label(noAds.gameObject, "Text", "NO ADS");
        // The loading overlay is created under the canvas, not under the no-ads button.
        Set(noAds, "loading", Loading(canvas));

        EULAManager eula = Set(Child<EULAManager>(canvas, "EULA"), "eulaLink", "https://example.com/eula");
        GameObject eulaPanel = Child(eula.gameObject, "EULAPanel");
        Label(eulaPanel, "Title", "LICENCE AGREEMENT");
        Label(eulaPanel, "ReadButton", "READ");
        Label(eulaPanel, "AcceptButton", "ACCEPT");
        // The panel is hidden before EULAManager receives it as its holder.
        eulaPanel.SetActive(false);
        Set(eula, "holder", eulaPanel);

        // Both deactivator fields receive the same eight objects.
        var hidden = new List<GameObject> { scoreAndCoins.gameObject, upper, store.gameObject, play, options, leaderboards, vip, noAds.gameObject };
        Set(canvas.AddComponent<MainSceneObjectsDeactivator>(), "objectToDeactivateInOptions", hidden, "objectToDeactivateInVIPExplain", hidden);
        // Four start animations; enter is the same component that the upper menu's animation uses.
        Set(canvas.AddComponent<SceneCanvasAnimationsInitializer>(), "animations",
            new[] { Animation(scoreAndCoins.gameObject, false), enter, Animation(play, false), Animation(store.gameObject, false) });
        MainSceneController controller = Set(canvas.AddComponent<MainSceneController>(), "mainSceneScoreAndCoins", scoreAndCoins, "upperMenu",
            upper.GetComponent<MainSceneUpperMenu>(), "mainSceneObjectsDeactivator", canvas.GetComponent<MainSceneObjectsDeactivator>(),
            "ratioAdjuster", ratio, "sceneAnimations", canvas.GetComponent<SceneCanvasAnimationsInitializer>(), "storeButton", store);
        Set(canvas.AddComponent<MainSceneManager>(), "mainSceneController", controller);
        Activate(canvas);
    }

    /// <summary>A slide in from 300 units above (or out to there when exit).</summary>
    static BaseCanvasAnimation Animation(GameObject target, bool exit)
    {
        // Each call adds a new component, so a target can carry several; the offset is 300 units
        // upward on y.
        return Set(target.AddComponent<BaseCanvasAnimation>(), "duration", 0.3f, "offset", new Vector3(0, 300, 0), "exit", exit);
    }

    /// <summary>The timer to the next free dunk, with the unlocked count, the claim and video buttons, and the unlock animation.</summary>
    static NewTrickUnlocker TrickUnlocker(GameObject parent)
    {
        NewTrickUnlocker unlocker = Child<NewTrickUnlocker>(parent, "TrickUnlocker");
        GameObject go = unlocker.gameObject;
        GameObject timerSkin = Child(go, "TimerSkin");
        CustomFontText time = Label(timerSkin, "TimeToNextTrick", null);
        Image progress = Child<Image>(timerSkin, "ProgressBarFill");
        CustomTextWithShadow dunkName = Child<CustomTextWithShadow>(timerSkin, "DunkName");
        Set(dunkName, "shadow", Label(dunkName.gameObject, "Shadow", null), "text", Label(dunkName.gameObject, "Text", null));
        GameObject soon = Label(go, "NewTricksSoon", "NEW TRICKS SOON").gameObject;
        // Both status labels start hidden; dunkReady is hidden a few lines later, just before the
        // right content is built.
        soon.SetActive(false);
        GameObject ready = Label(go, "DunkReady", "DUNK READY").gameObject;

        GameObject count = Child(go, "UnlockedDunksCount");
        CustomFontText amount = Label(count, "TricksAmount", null);
        GameObject claim = Label(go, "ClaimButton", "CLAIM").gameObject;
        SkinSelectorVIP videoSkin = Child<SkinSelectorVIP>(go, "VideoButton");
        Set(videoSkin, "vipSkin", Label(videoSkin.gameObject, "VIP", "FREE UNLOCK").gameObject,
            "normalSkin", Label(videoSkin.gameObject, "Normal", "WATCH VIDEO").gameObject);
        // RightContent and RightContentType are non-public nested types, so they are looked up by
        // reflection and the list is built as List<RightContent> through MakeGenericType.
        Type contentType = typeof(NewTrickUnlocker).GetNestedType("RightContent", BindingFlags.NonPublic);
        Type kind = typeof(NewTrickUnlocker).GetNestedType("RightContentType", BindingFlags.NonPublic);
        IList right = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(contentType));
        // The order matters: holder i is paired with RightContentType value i, so count, claim and
        // video map to 0, 1 and 2.
        GameObject[] holders = { count, claim, videoSkin.gameObject };
        ready.SetActive(false);
        for (int i = 0; i < holders.Length; i++)
        {
            holders[i].SetActive(false);
            // CreateInstance with true allows a non-public constructor, and Set works on the boxed
            // object because it looks up fields on the runtime type.
            right.Add(Set(Activator.CreateInstance(contentType, true), "type", Enum.ToObject(kind, i), "holder", holders[i]));
        }

        DunkUnlockedAnimation unlocked = Child<DunkUnlockedAnimation>(go, "DunkUnlockedAnimation");
        ConfettiAnimation confetti = Child<ConfettiAnimation>(unlocked.gameObject, "Confetti");
        // The confetti starts hidden inside the unlock animation.
        confetti.gameObject.SetActive(false);
        Set(unlocked, "texts", new[] { Label(unlocked.gameObject, "UnlockedDunkName", null) }, "confettiAnimation", confetti,
            "playButton", Child<CanvasGroup>(unlocked.gameObject, "PlayButton"), "alphaDelay", 1f, "alphaDuration", 0.5f,
            "animations", new[] { Animation(unlocked.gameObject, false) });

        // Seven unlock time entries; the right content list is passed as built, and Set converts
        // it only if the field is not of its type.
        return Set(unlocker, "nextTrickUnlockTime", new List<float> { 30, 60, 120, 240, 480, 720, 1440 }, "tricksAmountText", amount,
            "timeToNextTrickText", time, "progressBarFill", progress, "newTricksSoon", soon, "timerSkin", timerSkin, "dunkName", dunkName,
            "rightContent", right, "timerObjects", new[] { time.gameObject, progress.gameObject }, "dunkReady", ready,
            "dunkUnlockedAnimation", unlocked);
    }
}
