/*
 * Builds the store scene in code: a prefabs object holding the template mascot, then a canvas with
 * the mascot scroll and its buttons, the name label, three sliding panels, the dunks info, the
 * prize-machine button and progress bar, and the buy, back, platinum and loading parts. Each part
 * is created before anything that is handed it. A StoreSceneManager added to the canvas last
 * receives the parts it works with, and Activate runs only after everything exists.
 */
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;
using static Scenes;

// The store: the mascot scroll, the mascot's name, the panel for how it is unlocked, and the prize machine's draw.
public static class StoreSceneBuilder
{
    public static void Build()
    {
        GameObject prefabs = Prefabs();
        // This mascot lives under prefabs and is handed to the scroll as its characterPrefab, so
        // it serves as a template rather than a shown item.
        StoreCharacter character = Child<StoreCharacter>(prefabs, "StoreCharacter");
        Child<PlayerCharacterSkin>(character.gameObject, "Skin");

        GameObject canvas = Canvas("StoreCanvas", out SceneRatioAdjuster ratio);
        ScrollButtons buttons = Child<ScrollButtons>(canvas, "ScrollButtons");
        Set(buttons, "previousButton", Child<Button>(buttons.gameObject, "PreviousButton"), "nextButton", Child<Button>(buttons.gameObject, "NextButton"));
        // The curve from (0,0) to (1,1) is linear, so each mascot change moves evenly over its 0.3
        // seconds.
        CharactersScroll scroll = Set(Child<CharactersScroll>(canvas, "Scroll"), "canvasScaler", canvas.GetComponent<CanvasScaler>(),
            "characterPrefab", character, "scrollDuration", 0.3f, "changeCharacterCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)),
            "buttons", buttons);
        // Holder is created under the scroll's own object, so it can only be made and assigned
        // once the scroll exists.
        Set(scroll, "holder", Child(scroll.gameObject, "Holder").transform);

        MascotNameAdjuster mascotName = Child<MascotNameAdjuster>(canvas, "MascotName");
        Set(mascotName, "mascotName", Label(mascotName.gameObject, "Name", null, 30), "lordsOfGravity", Child<Image>(mascotName.gameObject, "LordsOfGravity"));

        // Each of these panels is built by Panel below and slides in from 300 units under its rest
        // position.
        CustomizationMenu customization = Panel<CustomizationMenu>(canvas, "Customization", "CHANGE COLORS");
        CharacterForLikePanel like = Panel<CharacterForLikePanel>(canvas, "LikePanel", "LIKE US TO UNLOCK");
        LordsOfGravityLikePanel lords = Panel<LordsOfGravityLikePanel>(canvas, "LordsOfGravityPanel", "LIKE LORDS OF GRAVITY TO UNLOCK");

        CharacterForDunksInfo dunks = Child<CharacterForDunksInfo>(canvas, "DunksInfo");
        GameObject notAvailable = Child(dunks.gameObject, "NotAvailable");
        // The dunks-count label sits inside the NotAvailable group, so it is shown and hidden with
        // that group, while the CLAIM label's object stands for the available state.
        Set(dunks, "notAvailableCharacterInfo", notAvailable, "dunksCountInfoText", Label(notAvailable, "DunksCountInfo", null),
            "availableCharacterInfo", Label(dunks.gameObject, "ClaimButton", "CLAIM").gameObject, "dunksCountText", Label(dunks.gameObject, "DunksCount", null));

        NextDrawButton draw = Child<NextDrawButton>(canvas, "NextDrawButton");
        Set(draw, "machineAvailable", Label(draw.gameObject, "Available", "PRIZE MACHINE").gameObject,
            "machineNotAvailable", Label(draw.gameObject, "NotAvailable", "NOT ENOUGH COINS").gameObject);
        NextDrawProgressbar progress = Child<NextDrawProgressbar>(canvas, "NextDrawProgressbar");
        Set(progress, "fillAmountText", Label(progress.gameObject, "FillAmount", null));

        // The buy label is kept as a GameObject because the manager is handed an object here
        // rather than a component.
        GameObject buy = Label(canvas, "BuyButton", "BUY").gameObject;
        Label(canvas, "BackButton", "BACK");
        GameObject loading = Loading(canvas);
        // The same loading object goes to both the platinum button and the manager.
        Set(Label(canvas, "PlatiniumMemberButton", "PLATINUM MEMBER").gameObject.AddComponent<PlatiniumMemberButton>(), "loading", loading);
        Set(canvas.AddComponent<StoreSceneManager>(), "scroll", scroll, "dunksInfo", dunks, "likePanel", like, "customizationMenu", customization,
            "lordsOfGravityPanel", lords, "mascotName", mascotName, "nextDrawButton", draw, "nextDrawProgressbar", progress, "buyButton", buy,
            "loading", loading);
        Activate(prefabs, canvas);
    }

    /// <summary>A panel that slides in when shown (its "animation" field), with one line of text.</summary>
    static T Panel<T>(GameObject canvas, string name, string text) where T : Component
    {
        T panel = Child<T>(canvas, name);
        Label(panel.gameObject, "Text", text);
        // At phase 0 BaseCanvasAnimation places the panel at rest plus (0,-300,0) and moves it to
        // rest over 0.3 seconds, so the panel rises 300 units into place.
        return Set(panel, "animation", Set(panel.gameObject.AddComponent<BaseCanvasAnimation>(), "duration", 0.3f, "offset", new Vector3(0, -300, 0)));
    }
}
