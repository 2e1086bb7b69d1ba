/*
 * Holds the per-level colour and texture settings. GetLevel maps a level number onto the config
 * list, and SetCurrentLevel picks the level that every other getter reads. The getters look up the
 * matching config on each call and return one of its fields. When isTest is set, both GetLevel and
 * SetCurrentLevel ignore their arguments and use testLevel. LevelConfig.Lerp builds blended
 * configs between two levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelDB : MonoBehaviour
{
    [SerializeField]
    private bool isTest;

    [SerializeField]
    private LevelEnum testLevel;

    [SerializeField]
    private List<LevelConfig> levelsConfig;

    [SerializeField]
    private FanTextures randomFans;

    private LevelEnum levelEnum;

    public LevelConfig GetLevel(int level)
    {
        if (isTest)
            return levelsConfig.Find((v) => v.levelEnum == testLevel);

        // Negative numbers count back from the end, and larger ones wrap around. With six configs,
        // -1 becomes index 5, and 7 becomes 7 % 6 = index 1.
        if (level < 0)
            level += levelsConfig.Count;

        return levelsConfig[level % levelsConfig.Count];
    }

    public void SetCurrentLevel(LevelEnum levelEnum)
    {
        this.levelEnum = isTest ? testLevel : levelEnum;
    }

    public LevelEnum GetCurrentLevel()
    {
        return levelEnum;
    }

    /// <summary>
    /// This getter and the colour getters below search levelsConfig for the entry whose levelEnum
    /// equals the current level. If no entry matches, Find returns null and the field access
    /// throws.
    /// </summary>
    public FanTextures GetFanTextures()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).fanTexture;
    }

    public FanTextures GetRandomFanTextures()
    {
        // Returns the separately serialized randomFans set, which does not depend on the current
        // level.
        return randomFans;
    }

    public Color GetTrampolineUp()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).trampoline;
    }

    public Color GetTrampolineDown()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).trampoline;
    }

    public Color GetBox()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).box;
    }

    public Color GetBasketDown() 
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).basketDown;
    }

    public Color GetTribuneSeat() 
    {
        return Color.blue;
    }

    public BillboardColor GetBillboardColor()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).billboardColor;
    }

    public Color GetBasketLine() 
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).basketLine;
    }

    public Color GetBasketCoffin()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).basketCoffin;
    }

    public Color GetOutColor()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).outs;
    }

    public Color GetForegroundColor()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).foreground;
    }

    public Color GetDarkeingColor()
    {
        return levelsConfig.Find((v) => v.levelEnum == levelEnum).darkeingColor;
    }

    /// <summary>
    /// Declaration order gives level1 to level6 the values 0 to 5.
    /// </summary>
    public enum LevelEnum
    {
        level1,
        level2,
        level3,
        level4,
        level5,
        level6,
    }

    [Serializable]
    public class BillboardColor
    {
        public Color ad, bg;

        /// <summary>
        /// Color.Lerp clamps phase to 0..1, so phase 0 returns copies of from's colours, 1 returns
        /// to's, and 0.5 returns the midpoints.
        /// </summary>
        public static BillboardColor Lerp(BillboardColor from, BillboardColor to, float phase)
        {
            return new BillboardColor() { ad = Color.Lerp(from.ad, to.ad, phase), bg = Color.Lerp(from.bg, to.bg, phase) };
        }
    }

    [Serializable]
    public class LevelConfig
    {
        public string name;

        public LevelEnum levelEnum;

        public FanTextures fanTexture;

        public Color trampoline;

        public Color box;

        public Color basketCurve;

        public Color basketUp_Mid;

        public Color basketDown;

        public Color basketLine;

        public Color basketCoffin;

        public Color outs;

        public Color outLines;

        public Color foreground;

        public FloorConfig floor;

        public BillboardColor billboardColor;

        public Color darkeingColor;

        /// <summary>
        /// Blends each colour field and the billboard pair by phase. The floor config is taken from
        /// to without blending. Name, levelEnum, fanTexture and darkeingColor stay at their
        /// defaults in the result.
        /// </summary>
        public static LevelConfig Lerp(LevelConfig from, LevelConfig to, float phase)
        {
            return new LevelConfig()
            {
                trampoline = Color.Lerp(from.trampoline, to.trampoline, phase),
                box = Color.Lerp(from.box, to.box, phase),
                basketUp_Mid = Color.Lerp(from.basketUp_Mid, to.basketUp_Mid, phase),
                basketCurve = Color.Lerp(from.basketCurve, to.basketCurve, phase),
                basketDown = Color.Lerp(from.basketDown, to.basketDown, phase),
                basketLine = Color.Lerp(from.basketLine, to.basketLine, phase),
                basketCoffin = Color.Lerp(from.basketCoffin, to.basketCoffin, phase),
                outs = Color.Lerp(from.outs, to.outs, phase),
                outLines = Color.Lerp(from.outLines, to.outLines, phase),
                foreground = Color.Lerp(from.foreground, to.foreground, phase),
                billboardColor = BillboardColor.Lerp(from.billboardColor, to.billboardColor, phase),
                floor = to.floor
            };
        }
    }

    [Serializable]
    public class FloorConfig
    {
        public Texture texture;

        public Vector2 tiling;
    }

    [Serializable]
    public struct FanTextures
    {
        public Sprite[] idle, happy, sad;
    }
}
