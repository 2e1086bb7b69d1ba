/*
 * Builds the run scene from inactive roots: a level whose section and floor templates sit under an
 * inactive prefabs holder, the player with a separate shadow, the camera, the level database,
 * parallax layers, the stadium with its tribunes, a HUD canvas and a Systems object. SceneKit.Set
 * wires fields by reflection, so every field name given must exist on the component or Set throws.
 * GameplayManager then receives references to these parts. Activate fills whatever stayed empty
 * and only then switches the roots on, in the listed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static SceneKit;
using static Scenes;

// The run: player, camera, stadium, HUD and the level (section and floor prefabs), joined by the GameplayManager.
public static class GameSceneBuilder
{
    /// <summary>
    /// Six colours, one per level config made in Build; Level(i) indexes this array directly, so
    /// the Enumerable.Range count there must not exceed its length.
    /// </summary>
    static readonly Color[] LEVEL_COLORS = { new Color(0.9f, 0.3f, 0.2f), new Color(0.2f, 0.5f, 0.9f), new Color(0.3f, 0.8f, 0.3f),
        new Color(0.9f, 0.7f, 0.1f), new Color(0.6f, 0.3f, 0.8f), new Color(0.2f, 0.8f, 0.8f) };

    public static void Build()
    {
        GameObject prefabs = Prefabs();
        // Roots start inactive, so none of these components receive Awake or OnEnable until
        // Activate at the end, after all fields are set.
        GameObject level = Root("Level", typeof(SectionsSpawner), typeof(SectionSelector), typeof(SectionsFactory), typeof(DifficultyProgression));
        Set(level.GetComponent<DifficultyProgression>(), "minScores", new[] { 0, 5, 15 });
        // testingSection is given SceneKit.Empty so the filler keeps it null instead of creating a
        // child for it; Set converts the sections list into the field's array or list type.
        Set(level.GetComponent<SectionSelector>(), "useRemoteData", true, "progressionController", level.GetComponent<DifficultyProgression>(),
            "sections", Sections(prefabs), "firstSection", SectionName.Start, "factory", level.GetComponent<SectionsFactory>(),
            "testingSection", Empty, "randomSection", false);
        GameObject floor = Child(level, "Floor", typeof(FloorSpawner), typeof(ObjectsContainer));
        // The inner Set returns the Floor component, so .gameObject is the template under the
        // prefabs holder; that holder is never activated, so the template stays inactive.
        Set(floor.GetComponent<ObjectsContainer>(), "prefab", Set(Child(prefabs, "Floor", typeof(Floor), typeof(SpriteRenderer)).GetComponent<Floor>(), "width", 20f).gameObject);
        Set(floor.GetComponent<FloorSpawner>(), "leftDownCorner", new Vector2(-20, -1), "floorReserve", 6, "floorContainer", floor.GetComponent<ObjectsContainer>());
        Set(level.GetComponent<SectionsSpawner>(), "sectionSelector", level.GetComponent<SectionSelector>(), "floorSpawner", floor.GetComponent<FloorSpawner>(),
            "groundPosition", 0f, "sectionsAhead", 2);

        GameObject player = Root("Player", typeof(PlayerController));
        Set(player.GetComponent<PlayerAnimationController>(), "firstJumpAnimationTime", 1f);
        GameObject visual = Child(player, "Visual", typeof(PlayerCharacterSkin));
        GameObject ragdoll = Child(player, "Ragdoll", typeof(SpriteRenderer));
        ragdoll.SetActive(false);
        // The shadow is its own root rather than a child of the player, so it does not inherit the
        // player's transform.
        GameObject shadow = Root("PlayerShadow", typeof(PlayerShadow), typeof(SpriteRenderer));
        Set(shadow.GetComponent<PlayerShadow>(), "maxYDistance", 0.5f, "altitudeScaler", 0.1f);
        Set(player.GetComponent<PlayerController>(), "moveParameters", MoveParameters(), "visualObject", visual.transform, "ragdoll", ragdoll.transform,
            "shadow", shadow.GetComponent<PlayerShadow>(), "skin", visual.GetComponent<PlayerCharacterSkin>());

        GameObject camera = Root("Main Camera", typeof(Camera), typeof(CameraController));
        // A z of -10 keeps the camera in front of the sprites built at z 0.
        camera.transform.position = new Vector3(0, 0, -10);
        Set(camera.GetComponent<CameraController>(), "offset", new Vector2(4, 2), "heightFollow", 0.5f);

        GameObject levelDB = Root("LevelDB", typeof(LevelDB));
        Set(levelDB.GetComponent<LevelDB>(), "isTest", false, "levelsConfig", Enumerable.Range(0, 6).Select(Level).ToList(), "randomFans", Fans("random"));
        GameObject layers = Root("Layers", typeof(LayerManager));
        Set(layers.GetComponent<LayerManager>(), "layers", new[] { Child(layers, "FarLayer").transform, Child(layers, "NearLayer").transform },
            "factors", new[] { 0.9f, 0.6f });
        GameObject stadium = Root("Stadium", typeof(BackgroundColorsManager));
        Set(stadium.GetComponent<BackgroundColorsManager>(), "foregrounds", Renderers(stadium, "Foreground", 2),
            "darkening", Child<SpriteRenderer>(stadium, "Darkening"));
        // Both tribunes read the same LevelDB component.
        TribuneController far = Tribune(stadium, "TribuneFar", levelDB), near = Tribune(stadium, "TribuneNear", levelDB);
        GameObject floorCollider = Root("FloorCollider", typeof(FloorCollider));
        floorCollider.transform.position = new Vector3(0, -0.5f, 0);

        GameObject hud = Canvas("HUDCanvas", out SceneRatioAdjuster ratio);
        HUD hudPanel = Child<HUD>(hud, "HUD");
        Set(hudPanel, "coinsValue", Label(hudPanel.gameObject, "Coins", null), "scoreValue", Label(hudPanel.gameObject, "Score", null, 40));
        GameObject pauseButton = Label(hudPanel.gameObject, "PauseButton", "II").gameObject;
        GameObject pauseScreen = Child(hud, "PauseScreen");
        Label(pauseScreen, "Title", "PAUSE");
        Label(pauseScreen, "ResumeButton", "RESUME");

        GameObject systems = Root("Systems", typeof(PlayerInput), typeof(ContinueManager), typeof(DunkTimeScaleController), typeof(CoinsManager),
            typeof(DunkMessagesManager), typeof(TutorialSelector), typeof(PauseController), typeof(GameSceneToMainSceneAdjuster));
        // Local helper: every call reads the component from the single Systems object.
        T Sys<T>() => systems.GetComponent<T>();
        Set(Sys<DunkTimeScaleController>(), "minTimeScale", 0.5f);
        Set(Sys<CoinsManager>(), "dunksPerCoin", 1);
        Set(Sys<DunkMessagesManager>(), "message", Label(systems, "DunkMessage", null, 30), "showTime", 1f);
        Set(Sys<TutorialSelector>(), "holdPositionX", 6f);
        Set(Sys<PauseController>(), "pauseScreen", pauseScreen);
        // The pause button label is the only object listed for hiding in the menu.
        Set(Sys<GameSceneToMainSceneAdjuster>(), "objectsToTurnOffInMenu", new[] { pauseButton });

        GameObject manager = Root("GameSceneManager", typeof(GameSceneManager), typeof(GameplayManager));
        Set(manager.GetComponent<GameplayManager>(), "playerController", player.GetComponent<PlayerController>(), "playerInput", Sys<PlayerInput>(),
            "layerManager", layers.GetComponent<LayerManager>(), "levelSpawner", level.GetComponent<SectionsSpawner>(),
            "cameraController", camera.GetComponent<CameraController>(), "continueManager", Sys<ContinueManager>(),
            "dunkTimeScaleController", Sys<DunkTimeScaleController>(), "actionObjectsDB", ScriptableObject.CreateInstance<ActionObjectsDB>(),
            "levelsDB", levelDB.GetComponent<LevelDB>(), "coinsManager", Sys<CoinsManager>(),
            "dunkMessageSpawner", Sys<DunkMessagesManager>(), "HUD", hudPanel, "tutorialSelector", Sys<TutorialSelector>(),
            "pauseController", Sys<PauseController>(), "ratioAdjuster", ratio, "hudCanvas", hud.GetComponent<Canvas>(),
            "backgroundColorsManager", stadium.GetComponent<BackgroundColorsManager>(),
            "gameSceneToMainSceneAdjuster", Sys<GameSceneToMainSceneAdjuster>(), "tribuneControllerFar", far,
            "tribuneControllerNear", near, "floorCollider", floorCollider.GetComponent<FloorCollider>());
        Set(manager.GetComponent<GameSceneManager>(), "gameplayManager", manager.GetComponent<GameplayManager>());
        // Activate fills empty fields on all roots first, then switches them on in this order and
        // skips the object named Prefabs, so the manager is enabled after everything it
        // references.
        Activate(prefabs, level, player, shadow, camera, levelDB, layers, stadium, floorCollider, hud, systems, manager);
    }

    /// <summary>One section prefab per "Name Difficulty trampolines" entry (trampoline: L/M/H type and x); the first is 12 units after the start;
    /// Start runs 4 s after a first-tap dunk, and its third trampoline comes just after the second's landing.</summary>
    static List<Section> Sections(GameObject prefabs)
    {
        // Example: "Medium2 Medium L0 H14" gives SectionMedium2 with difficulty Medium and two
        // trampolines: Trampoline0 at x 0 with type index 0, and Trampoline1 at x 14 with type
        // index 2. The first word must name a SectionName member and the second a
        // SectionDifficulty member, or Enum.Parse throws.
        const string LAYOUTS = "Start Easy L0 L25 L33|Easy1 Easy L0 L14 L28|Easy2 Easy M0 L16|Medium1 Medium M0 M16 M32|Medium2 Medium L0 H14|Hard1 Hard H0 H18 H36|Hard2 Hard H0 M18 H34";
        var sections = new List<Section>();
        foreach (string layout in LAYOUTS.Split('|'))
        {
            string[] words = layout.Split(' ');
            Section section = Child<Section>(prefabs, "Section" + words[0]);
            // Trampolines go under this holder, which the section receives as actionObjectsHolder.
            GameObject holder = Child(section.gameObject, "ActionObjects");
            for (int i = 2; i < words.Length; i++)
            {
                EjectorActionObject trampoline = Child<EjectorActionObject>(holder, "Trampoline" + (i - 2));
                trampoline.transform.localPosition = new Vector3(float.Parse(words[i].Substring(1)), 0, 0);
                // The letter's index in "LMH" (L 0, M 1, H 2) is cast to TrampolineType; a letter
                // outside LMH gives -1.
                Set(trampoline, "type", (TrampolineType)"LMH".IndexOf(words[i][0]));
            }
            sections.Add(Set(section, "difficulty", Enum.Parse<SectionDifficulty>(words[1]), "sectionName", Enum.Parse<SectionName>(words[0]),
                "actionObjectsHolder", holder.transform));
        }
        return sections;
    }

    /// <summary>Run speeds and jump curves (height over time) per trampoline; a jump and its fall fit in the 12 units before the next one.</summary>
    static PlayerMoveParameters MoveParameters()
    {
        // One entry for each of the three trampoline types, each with its own jump curve and run
        // speed.
        var infos = new List<TrampolineJumpVelocityFactorInfo>
        {
            new TrampolineJumpVelocityFactorInfo { type = TrampolineType.Low, jumpCurve = Curve(0.7f, 3, 2.5f), runSpeed = 8 },
            new TrampolineJumpVelocityFactorInfo { type = TrampolineType.Medium, jumpCurve = Curve(0.8f, 4, 3), runSpeed = 9 },
            new TrampolineJumpVelocityFactorInfo { type = TrampolineType.High, jumpCurve = Curve(0.8f, 5, 4), runSpeed = 10 },
        };
        // dunkStartHeightCurve rises linearly from 0 to 1 over one time unit; the first jump
        // reuses the Low trampoline's curve.
        return new PlayerMoveParameters { fallVelocity = 15, dunkStartHeightCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)),
            firstJumpCurve = Curve(0.7f, 3, 2.5f), trampolineJumpVelocityFactorInfos = infos, firstJumpSuccessFactor = 0.4f };
    }

    static AnimationCurveScaled Curve(float duration, float top, float end)
    {
        // Three keys: 0 at time 0, the peak at half the duration and end at the full duration, so
        // Curve(0.8f, 4, 3) gives (0, 0), (0.4, 4) and (0.8, 3).
        return new AnimationCurveScaled { curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(duration / 2, top), new Keyframe(duration, end)) };
    }

    /// <summary>A level's look: the colours and fans the stadium reads (the other colours stay at their defaults).</summary>
    static LevelDB.LevelConfig Level(int i)
    {
        // Example: Level(2) gives the name Level3, a levelEnum cast from 2, fans named from
        // level3, trampoline colour (0.3, 0.8, 0.3) and a foreground halfway to black, (0.15, 0.4,
        // 0.15).
        return new LevelDB.LevelConfig { name = "Level" + (i + 1), levelEnum = (LevelDB.LevelEnum)i, fanTexture = Fans("level" + (i + 1)),
            trampoline = LEVEL_COLORS[i], foreground = Color.Lerp(LEVEL_COLORS[i], Color.black, 0.5f), darkeingColor = new Color(0, 0, 0, 0.6f) };
    }

    static LevelDB.FanTextures Fans(string name)
    {
        // Two sprites per mood, each on a new 64x64 texture named name_mood plus an index, so
        // Fans("random") yields random_idle0, random_idle1, random_happy0 and so on.
        Func<string, Sprite[]> sprites = mood => Enumerable.Range(0, 2).Select(i => Sprite.Create(new Texture2D(64, 64) { name = name + "_" + mood + i })).ToArray();
        return new LevelDB.FanTextures { idle = sprites("idle"), happy = sprites("happy"), sad = sprites("sad") };
    }

    static TribuneController Tribune(GameObject parent, string name, GameObject levelDB)
    {
        TribuneController tribune = Child<TribuneController>(parent, name);
        // Each tribune gets the children Seat0 to Seat2 and Fan0 to Fan3 as its renderers.
        return Set(tribune, "levelDB", levelDB.GetComponent<LevelDB>(), "seats", Renderers(tribune.gameObject, "Seat", 3), "fans", Renderers(tribune.gameObject, "Fan", 4));
    }

    static SpriteRenderer[] Renderers(GameObject parent, string name, int count)
    {
        // Children are named name plus an index from 0, for example Foreground0 and Foreground1
        // for a count of 2.
        return Enumerable.Range(0, count).Select(i => Child<SpriteRenderer>(parent, name + i)).ToArray();
    }
}
