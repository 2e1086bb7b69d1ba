/*
 * Registers a builder per scene name in HostHooks.SceneBuilders, builds the boot objects that
 * start the game, and builds the small UI scenes. Canvas, Label and Loading are shared helpers
 * that the other builders also use through using static. Each scene builder creates inactive
 * roots, wires fields with Set and ends with a single Activate call.
 */
using System;
using System.Linq;
using CrimsonPlugins;
using CrimsonPlugins.Internal.IAP;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The boot objects and the small scenes (PlayFab, Options, VIP explanation, Continue, Prize machine); registers every builder.
public static class Scenes
{
    /// <summary>
    /// Boot calls this on every start; assigning by key replaces earlier entries, so repeated boots
    /// keep eight builders.
    /// </summary>
    public static void Register()
    {
        HostHooks.SceneBuilders["PlayFabScene"] = BuildPlayFab;
        HostHooks.SceneBuilders["GameScene"] = GameSceneBuilder.Build;
        HostHooks.SceneBuilders["MainScene"] = MainSceneBuilder.Build;
        HostHooks.SceneBuilders["StoreScene"] = StoreSceneBuilder.Build;
        HostHooks.SceneBuilders["OptionsScene"] = BuildOptions;
        HostHooks.SceneBuilders["VIPExplainScene"] = BuildVIPExplain;
        HostHooks.SceneBuilders["PrizeMachineScene"] = BuildPrizeMachine;
        HostHooks.SceneBuilders["ContinueScene"] = BuildContinue;
    }

    /// <summary>The objects of the first scene; GameDirector is enabled last, so the others are ready when it starts the game.</summary>
    public static void BuildBoot()
    {
        GameObject iap = Root("IAPManager", typeof(ProductManager), typeof(IAPGameImplementation), typeof(IAPManager));
        // One non-consumable item per IAPs enum name, with one name swapped for another item name;
        // the field is assigned directly rather than through Set.
        iap.GetComponent<ProductManager>().m_nonConsumable = Enum.GetNames(typeof(IAPs))
            .Select(n => new ProductModel.Item { name = n == "WildHawk" ? "PredatorFix" : n }).ToList();
        Set(iap.GetComponent<IAPManager>(), "iapGameImplementation", iap.GetComponent<IAPGameImplementation>());
        GameObject director = Root("GameDirector", typeof(GameDirector), typeof(SceneLoader), typeof(DBsInitializer));
        Set(director.GetComponent<GameDirector>(), "sceneLoader", director.GetComponent<SceneLoader>(),
            "dbsInitializer", director.GetComponent<DBsInitializer>());
        // GAHelper and AppTimeCounter get roots of their own with no fields set, so the filler
        // supplies their references.
        Activate(iap, Root("GAHelper", typeof(GAHelper)), Root("AppTimeCounter", typeof(AppTimeCounter)), director);
    }

    /// <summary>A UI root: canvas with a 1080x1920 reference resolution and its ratio adjuster.</summary>
    public static GameObject Canvas(string name, out SceneRatioAdjuster ratio)
    {
        GameObject canvas = Root(name, typeof(Canvas), typeof(CanvasScaler), typeof(SceneRatioAdjuster));
        // Every canvas built through this helper shares this reference resolution.
        canvas.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        ratio = Set(canvas.GetComponent<SceneRatioAdjuster>(), "canvasScaler", canvas.GetComponent<CanvasScaler>());
        return canvas;
    }

    public static CustomFontText Label(GameObject parent, string name, string text, float size = 20)
    {
        CustomFontText label = Child<CustomFontText>(parent, name);
        // The properties object is replaced whole; a null text makes GameHost.Show print the path
        // with nothing after the colon.
        label.prop = new CustomFontText.CustomFontTextProperties { textValue = text, fontSize = size };
        return label;
    }

    /// <summary>A loading overlay, hidden until a purchase or restore shows it.</summary>
    public static GameObject Loading(GameObject parent)
    {
        GameObject loading = Child(parent, "Loading");
        Label(loading, "Text", "LOADING");
        // Hidden before activation, so only a later SetActive shows it.
        loading.SetActive(false);
        return loading;
    }

    static void BuildPlayFab()
    {
        // The PlayFab scene holds only its manager; any references it leaves empty come from the
        // filler.
        Activate(Root("PlayFabSceneManager", typeof(PlayFabSceneManager)));
    }

    static void BuildOptions()
    {
        GameObject canvas = Canvas("OptionsCanvas", out SceneRatioAdjuster ratio);
        Label(canvas, "Title", "OPTIONS");
        SFXButton sfx = Child<SFXButton>(canvas, "SFXButton");
        Set(sfx, "sfxOn", Label(sfx.gameObject, "On", "SOUND ON").gameObject, "sfxOff", Label(sfx.gameObject, "Off", "SOUND OFF").gameObject);
        Label(canvas, "RestoreButton", "RESTORE PURCHASES");
        Label(canvas, "RateUsButton", "RATE US");
        Label(canvas, "BackButton", "BACK");
        // The options loading overlay sits directly under the canvas.
        OptionsController controller = Set(canvas.AddComponent<OptionsController>(), "sfxButton", sfx, "ratioAdjuster", ratio, "loading", Loading(canvas));
        Set(canvas.AddComponent<OptionsSceneManager>(), "optionsController", controller);
        Activate(canvas);
    }

    static void BuildVIPExplain()
    {
        GameObject canvas = Canvas("VIPExplainCanvas", out SceneRatioAdjuster ratio);
        Label(canvas, "Title", "VIP MEMBER");
        Label(canvas, "Info", "NO ADS AND FREE VIDEO REWARDS");
        Label(canvas, "BuyButton", "BUY");
        Label(canvas, "BackButton", "BACK");
        Set(canvas.AddComponent<VIPExplainSceneManager>(), "loading", Loading(canvas));
        Activate(canvas);
    }

    static void BuildContinue()
    {
        GameObject canvas = Canvas("ContinueCanvas", out SceneRatioAdjuster ratio);
        Label(canvas, "Title", "CONTINUE?");
        // Only the score label is wired; the continue and no-thanks labels are plain children.
        Set(canvas.AddComponent<ContinueSceneManager>(), "scoreValue", Label(canvas, "Score", null, 30));
        Label(canvas, "ContinueButton", "CONTINUE");
        Label(canvas, "NoThanksButton", "NO THANKS");
        Activate(canvas);
    }

    static void BuildPrizeMachine()
    {
        GameObject canvas = Canvas("PrizeMachineCanvas", out SceneRatioAdjuster ratio);
        Label(canvas, "Title", "PRIZE MACHINE");
        PrizeMachine machine = Set(Child<PrizeMachine>(canvas, "PrizeMachine"), "spinDuration", 2f);
        // The prize name label is made under the machine's object, so it needs a second Set after
        // the machine exists.
        Set(machine, "prizeName", Label(machine.gameObject, "PrizeName", null, 30));
        Label(canvas, "BackButton", "BACK");
        PrizeMachineController controller = Set(canvas.AddComponent<PrizeMachineController>(), "prizeMachine", machine, "ratioAdjuster", ratio);
        // The scene manager gets the controller, which in turn holds the machine and the ratio
        // adjuster.
        Set(canvas.AddComponent<PrizeMachineSceneManager>(), "prizeMachineController", controller);
        Activate(canvas);
    }
}
