/*
 * Static lookups that load configuration assets by path from a Resources folder; Resources.Load
 * returns null when no asset of that type exists at the path.
 */
using UnityEngine;

public class DBProvider : MonoBehaviour
{
    public static CustomFontDefinition GetCustomFontDefinition(CustomFontText.CustomFontType fontType)
    {
        return Resources.Load<CustomFontDefinition>("DBs/CustomFonts/" + fontType.ToString());
    }
    public static ImageFromButtonAdjusterDefinition GetImageFromButtonAdjusterDefinition()
    {
        return Resources.Load<ImageFromButtonAdjusterDefinition>("DBs/ImageFromButtonAdjuster1");
    }
    /// <summary>
    /// Any enum value other than Type1 and Type2 falls back to ImageLean1.
    /// </summary>
    public static ImageLeanDefinition GetImageLeanDefinition(ImageLean.ImageLeanEnum type)
    {
        switch (type)
        {
            case ImageLean.ImageLeanEnum.Type1:
                return Resources.Load<ImageLeanDefinition>("DBs/ImageLean1");
            case ImageLean.ImageLeanEnum.Type2:
                return Resources.Load<ImageLeanDefinition>("DBs/ImageLean2");
        }
        return Resources.Load<ImageLeanDefinition>("DBs/ImageLean1");
    }
    public static SoundsDBDefinition GetSoundsDB()
    {
        return Resources.Load<SoundsDBDefinition>("DBs/SoundsDB");
    }
}
