/*
 * Holds the per-font asset data that CustomFontText reads during layout: sprites found by name for
 * each character, the letter and outline prefabs, and spacing, scale, lean and highlight values.
 * GetLetterSprites turns a character into a glyph sprite plus an optional outline sprite, and the
 * getters expose the serialized fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu]
public class CustomFontDefinition : ScriptableObject
{

    /// <summary>
    /// Searched by sprite name: a glyph is named after its character or that character's upper-case
    /// form, and its outline has the same name with "out_" in front.
    /// </summary>
    [SerializeField]
    private List<Sprite> sprites;
    [SerializeField]
    private GameObject letterPrefab;
    [SerializeField]
    private GameObject outlinePrefab;
    [SerializeField]
    private bool isOutline;

    /// <summary>
    /// For each skipped space, this is added to the spacing sum in CustomFontText.DisplayText
    /// before that sum is multiplied by font size.
    /// </summary>
    [SerializeField]
    private float spaceOffset = 30;
    [SerializeField]
    private float dynamicSpacing = 10f;
    [SerializeField]
    private float staticSpacing = 3f;
    [SerializeField]
    private float fontDefaultScale = 0.1f;
    /// <summary>
    /// refWidth and refHeight are the reference glyph size in texture pixels; letter widths and
    /// lean values are divided by them.
    /// </summary>
    [SerializeField]
    private float refWidth = 47;
    [SerializeField]
    private float refHeight = 64;
    [SerializeField]
    public float yUpFactor;
    [SerializeField]
    public Vector2 lean = Vector2.zero;
    [SerializeField]
    private Color highlightColor = Color.black;
   
    /// <summary>
    /// Returns null when neither the name nor its upper-case form matches a sprite, and the caller
    /// then skips the character. For 'a' with only an "A" sprite, the second lookup finds "A".
    /// </summary>
    public CustomFontText.LetterSprites GetLetterSprites(char letter)
    {
        // A few punctuation characters are looked up under fixed sprite names instead of the
        // character itself.
        string letterToFind = letter.ToString();
        if (letterToFind == "!")
        {
            letterToFind = "wykrzyknik";
        }
        if (letterToFind == ":")
        {
            letterToFind = "dwukropek";
        }
        if (letterToFind == "/")
        {
            letterToFind = "slash";
        }
        if (letterToFind == "?")
        {
            letterToFind = "pytajnik";
        }
        if (letterToFind == "-")
        {
            letterToFind = "myslnik";
        }
        Sprite letterSprite = sprites.Find(x => x.name == letterToFind);
        if (letterSprite == null)
        {
            letterToFind = letterToFind.ToUpper();
            letterSprite = sprites.Find(x => x.name == letterToFind);
        }
        // Uses the name after any upper-casing, so 'a' looks for "out_A"; outlineSprite may be
        // null.
        Sprite outlineSprite = sprites.Find(x => x.name == "out_" + letterToFind);
        if (letterSprite == null)
        {
            return null;
        }
        return new CustomFontText.LetterSprites { letter = letterSprite, outline = outlineSprite };
    }
    public GameObject GetLetterPrefab()
    {
        return letterPrefab;
    }
    public GameObject GetOutlinePrefab()
    {
        return outlinePrefab;
    }
    public float GetSpaceOffset()
    {
        return spaceOffset;
    }
    public float GetDynamicSpacing()
    {
        return dynamicSpacing;
    }
    public float GetStaticSpacing()
    {
        return staticSpacing;
    }
    public float GetFontDefaultScale()
    {
        return fontDefaultScale;
    }
    public float GetRefWidth()
    {
        return refWidth;
    }
    public float GetRefHeight()
    {
        return refHeight;
    }

    public bool GetIsOutline()
    {
        return isOutline;
    }
    public Color GetHighlightColor()
    {
        return highlightColor;
    }
    public float GetYUpFactor()
    {
        return yUpFactor;
    }
    public Vector2 GetLean()
    {
        return lean;
    }

}
