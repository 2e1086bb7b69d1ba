/*
 * Lays out a string as separate UI Image letters built from a CustomFontDefinition sprite set.
 * Each letter gets its own material copy, which carries colour, gradient, lean, highlight,
 * grayscale and scale values for the shader. Refresh reloads the definition, destroys the previous
 * letters and child objects, and rebuilds two child containers. When text is set, it then spawns
 * and positions one letter per resolvable character and shifts them all for alignment. Outside
 * play mode Update rebuilds every frame, and in all modes it resends the scale value when the
 * lossy scale changes and reapplies highlight and grayscale each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
    public class CustomFontText : MonoBehaviour
    {
        public CustomFontTextProperties prop;

        public CustomFontDefinition def;
        /// <summary>
        /// Loads the definition lazily when the serialized reference is null, so layout code reads
        /// the asset for the current font type.
        /// </summary>
        public CustomFontDefinition Def
        {
            get
            {
                if (def == null)
                {
                    ReloadFontDefinition();
                }
                return def;
            }
        }
        /// <summary>
        /// Parents for the spawned outline and letter images; SpawnWaterfalls recreates them on
        /// each Refresh.
        /// </summary>
        private Transform outlinesWaterfall;
        private Transform lettersWaterfall;

        void Awake()
        {
            // In play mode the debug flags are forced off, so the button state comes from the
            // linked button and not from the inspector toggles.
            if (Application.isPlaying)
            {
                prop.isDebugMode = false;
            }
            Refresh();
        }
        private Vector3 lastScale = Vector3.one;
        void Update()
        {
            if (!Application.isPlaying)
            {
                Refresh();
            }
            Vector3 currentScale = transform.lossyScale;

            // Compares each axis with a tolerance; if any axis of the world scale changed, the
            // _ScaleCounter of every letter is recomputed.
            if (!Mathf.Approximately(lastScale.x, currentScale.x) || !Mathf.Approximately(lastScale.y, currentScale.y) || !Mathf.Approximately(lastScale.z, currentScale.z))
            {
                SetScaleCounterAfterCreatedText();
            }
            lastScale = transform.lossyScale;
            RefeshButtonStates();
        }
        private void RefeshButtonStates()
        {
            // Debug mode takes precedence over button mode; with neither set, the materials keep
            // the state they last received.
            if (prop.isDebugMode)
            {
                SetButtonState(prop.debugIsHighlight, prop.debugIsGrayscale);
            }
            else if (prop.isButton)
            {
                if (prop.button != null)
                {
                    // A button that is not interactable is shown in grayscale.
                    SetButtonState(prop.button.IsHighlight, !prop.button.IsInteractable());
                }
                else
                {
                    Debug.LogError("Missing Button Reference", gameObject);
                    SetButtonState(false, false);
                }
            }
        }
        private List<SpawnedLetter> spawnedLetters;

        /// <summary>
        /// Creates default properties if none are serialized, then loads the asset named after the
        /// font type; if that asset is missing, def stays null.
        /// </summary>
        public void ReloadFontDefinition()
        {
            if (prop == null)
            {
                prop = new CustomFontTextProperties();
            }
            def = DBProvider.GetCustomFontDefinition(prop.fontType);
        }
        /// <summary>
        /// Order matters: ClearLetters destroys the old letters and their material copies while it can
        /// still reach them, before SpawnWaterfalls destroys every child. Null text leaves the
        /// containers empty.
        /// </summary>
        public void Refresh()
        {
            ReloadFontDefinition();

            ClearLetters();
            SpawnWaterfalls();
            if (prop.textValue != null)
            {
                DisplayText();
            }
        }
        /// <summary>
        /// Refresh runs first so the state is written to the newly spawned letters' materials.
        /// </summary>
        public void SetHighlight(bool value)
        {
            prop.debugIsHighlight = value;
            Refresh();
            SetButtonState(value, prop.debugIsGrayscale);
        }
        /// <summary>
        /// Each letter advances from the previous one by (dynamicSpacing × average width of this
        /// and the previous glyph / refWidth + staticSpacing + accumulated space offsets) ×
        /// fontSize. With the defaults (10, 3, 30, refWidth 47, fontSize 20), the first letter
        /// lands at x = 60 and a second 47-pixel letter lands 260 further. A letter after one space
        /// lands (10 + 3 + 30) × 20 = 860 further.
        /// </summary>
        private void DisplayText()
        {
            float letterOffsetsCounter = 0;
            Vector2 prevPosition = Vector2.zero;
            float prevLetterWidth = 0;
            Vector2 totalTextWidth = Vector2.zero;

            for (int i = 0; i < prop.textValue.Length; i++)
            {
                char letterValue = prop.textValue[i];
                CustomFontText.LetterSprites letterSprites = Def.GetLetterSprites(letterValue);
                // A character without a sprite, other than a space, is skipped and adds no
                // advance.
                bool isLetterExist = letterSprites != null;

                if (isLetterExist)
                {
                    SpawnedLetter spawnedLetter = SpawnLetter(letterSprites);

                    float prevAverageWidth = (prevLetterWidth + spawnedLetter.GetLetterWidth()) / 2 / Def.GetRefWidth();
                    // Only index 0 drops the width term, so text that starts with a space still
                    // gets it, with a prevLetterWidth of 0 halving the average.
                    float counterFactor = i > 0 ? prevAverageWidth : 0;

                    float leanSpacingFactor = (Def.GetDynamicSpacing() * counterFactor + Def.GetStaticSpacing() + letterOffsetsCounter) * prop.fontSize;
                    // When leaning, each step also rises by yUpFactor times its horizontal
                    // advance, so the baseline slopes.
                    float letterYOffset = prop.isLeaning ? Def.GetYUpFactor() * leanSpacingFactor : 0;
                    Vector2 letterOffset = new Vector2(leanSpacingFactor, letterYOffset);
                    Vector2 currentPosition = prevPosition + letterOffset;
                    spawnedLetter.SetPosition(currentPosition);

                    letterOffsetsCounter = 0;
                    prevPosition = currentPosition;
                    prevLetterWidth = spawnedLetter.GetLetterWidth();
                    // The sum includes the first letter's step, so the total equals the last
                    // letter's position.
                    totalTextWidth += letterOffset;
                }
                else if (letterValue.Equals(' '))
                {
                    letterOffsetsCounter += Def.GetSpaceOffset();
                }
            }
            AlignText(totalTextWidth);
        }
        /// <summary>
        /// Center shifts all letters back by half the total and Right by the full total, which puts
        /// the last letter's position at the origin. Center is the enum's first value, so it is the
        /// default for new properties.
        /// </summary>
        private void AlignText(Vector2 totalTextWidth)
        {
            if (prop.align != TextAlignement.Left)
            {
                Vector3 offset = Vector3.zero;
                if (prop.align == TextAlignement.Center)
                {
                    offset = new Vector3(-totalTextWidth.x / 2, -totalTextWidth.y / 2, 0);
                }
                if (prop.align == TextAlignement.Right)
                {
                    offset = new Vector3(-totalTextWidth.x, -totalTextWidth.y, 0);
                }
                foreach (SpawnedLetter spawnedLetter in spawnedLetters)
                {
                    spawnedLetter.Move(offset);
                }
            }
        }
        /// <summary>
        /// For example, fontSize 20 with fontDefaultScale 0.1 gives a local scale of 2.
        /// </summary>
        private float GetScale()
        {
            return prop.fontSize * Def.GetFontDefaultScale();
        }
        /// <summary>
        /// Each image gets its own material copy so its shader values leave the shared material
        /// untouched; ClearLetters destroys these copies.
        /// </summary>
        private SpawnedLetter SpawnLetter(LetterSprites letterSprites)
        {
            float scaleVal = GetScale();

            SpawnedLetter spawnedLetter = new SpawnedLetter();
            spawnedLetters.Add(spawnedLetter);

            spawnedLetter.letter = GameObject.Instantiate(Def.GetLetterPrefab(), lettersWaterfall).GetComponent<Image>();
            spawnedLetter.letter.sprite = letterSprites.letter;
            spawnedLetter.letter.transform.localScale = new Vector3(scaleVal, scaleVal, 1);
            spawnedLetter.letter.material = new Material(spawnedLetter.letter.material);
            // The image alpha follows topColor's alpha; without a gradient the bottom colour
            // equals the top colour, so the fill is flat.
            spawnedLetter.letter.color = spawnedLetter.letter.color.ChangeA(prop.topColor.a);
            spawnedLetter.letter.material.SetColor("_TopColor", prop.topColor);
            spawnedLetter.letter.material.SetColor("_BotColor", prop.isGradient ? prop.botColor : prop.topColor);
            spawnedLetter.letter.transform.localRotation = Quaternion.identity;
            var lean = prop.isLeaning ? Def.GetLean() : Vector2.zero;
            // Lean is scaled by texture size against the reference size: lean.x 0.2 on a
            // 128-pixel-high texture with refHeight 64 gives 0.4.
            spawnedLetter.letter.material.SetFloat("_LeanX", lean.x * (spawnedLetter.letter.sprite.texture.height / Def.GetRefHeight()));
            spawnedLetter.letter.material.SetFloat("_LeanY", lean.y * (spawnedLetter.letter.sprite.texture.width / Def.GetRefWidth()));

            // Outline images are spawned whenever the definition has outlines, even when
            // prop.isOutline hides their container.
            if (def.GetIsOutline())
            {
                spawnedLetter.outline = GameObject.Instantiate(Def.GetOutlinePrefab(), outlinesWaterfall).GetComponent<Image>();
                spawnedLetter.outline.sprite = letterSprites.outline;
                // Cast to float so the ratio keeps its fraction: a 72-pixel outline over a
                // 64-pixel letter gets 1.125 times the letter's scale.
                float outlineScaleVal = scaleVal * ((float)letterSprites.outline.texture.height / letterSprites.letter.texture.height);
                spawnedLetter.outline.transform.localScale = new Vector3(outlineScaleVal, outlineScaleVal, 1);
                spawnedLetter.outline.material = new Material(spawnedLetter.outline.material);
                spawnedLetter.outline.material.SetColor("_Color", prop.outlineColor);
                spawnedLetter.outline.transform.localRotation = Quaternion.identity;
                spawnedLetter.outline.material.SetFloat("_LeanX", lean.x * (spawnedLetter.outline.sprite.texture.height / Def.GetRefHeight()));
                spawnedLetter.outline.material.SetFloat("_LeanY", lean.y * (spawnedLetter.outline.sprite.texture.width / Def.GetRefWidth()));
            }
            // Runs after each spawn and updates every letter spawned so far.
            SetScaleCounterAfterCreatedText();
            return spawnedLetter;
        }
        /// <summary>
        /// The highlight colour is sent only when highlighted and not grayscale; otherwise black is
        /// sent.
        /// </summary>
        private void SetButtonState(bool isHighlight, bool isGrayscale)
        {
            foreach (SpawnedLetter spawnedLetter in spawnedLetters)
            {
                Color letterHighlightColor = !isGrayscale && isHighlight ? Def.GetHighlightColor() : Color.black;

                spawnedLetter.letter.material.SetColor("_HighlightColor", letterHighlightColor);
                float letterGrayscaleState = isGrayscale ? 1 : 0;
                spawnedLetter.letter.material.SetFloat("_Grayscale", letterGrayscaleState);

                if (def.GetIsOutline())
                {
                    spawnedLetter.outline.material.SetColor("_HighlightColor", letterHighlightColor);
                    spawnedLetter.outline.material.SetFloat("_Grayscale", letterGrayscaleState);
                }
            }
        }
        /// <summary>
        /// Divides out the canvas scale using only the x axis. For example, fontSize 20, default
        /// scale 0.1, object lossy x 0.5 and canvas 0.5 give 2 × 0.5 / 0.5 = 2.
        /// </summary>
        private void SetScaleCounterAfterCreatedText()
        {
            float canvasScale = 1;
            Canvas canvas = GetComponentInParent<Canvas>();
            if (canvas != null)
            {
                RectTransform canvasRect = canvas.GetComponent<RectTransform>();
                if (canvasRect != null)
                {
                    canvasScale = canvasRect.lossyScale.x;
                }
            }
            float scaleCounterValue = GetScale() * transform.lossyScale.x / canvasScale;
            foreach (SpawnedLetter spawnedLetter in spawnedLetters)
            {
                spawnedLetter.letter.material.SetFloat("_ScaleCounter", scaleCounterValue);
                if (def.GetIsOutline())
                {
                    spawnedLetter.outline.material.SetFloat("_ScaleCounter", scaleCounterValue);
                }
            }
        }
        /// <summary>
        /// Ends with a new empty list in every case, so SpawnLetter can add to it even on the first
        /// Refresh.
        /// </summary>
        private void ClearLetters()
        {
            if (spawnedLetters != null && spawnedLetters.Count>0)
            {
                foreach (SpawnedLetter spawnedLetter in spawnedLetters)
                {
                    if (spawnedLetter != null)
                    {
                        if (spawnedLetter.letter != null)
                        {

                            DestroyObject(spawnedLetter.letter.material);
                            DestroyObject(spawnedLetter.letter.gameObject);

                        }
                        if (spawnedLetter.outline != null)
                        {

                            DestroyObject(spawnedLetter.outline.material);
                            DestroyObject(spawnedLetter.outline.gameObject);

                        }
                    }
                }

            }
            spawnedLetters = new List<SpawnedLetter>();
        }
        /// <summary>
        /// Destroy cannot be used in edit mode, so DestroyImmediate is used there; null targets are
        /// ignored.
        /// </summary>
        private void DestroyObject(UnityEngine.Object target)
        {
            if (target != null)
            {
                if (Application.isPlaying)
                {
                    Destroy(target);
                }
                else
                {
                    DestroyImmediate(target);
                }
            }
        }
        private void SpawnWaterfalls()
        {
            // Children are copied to a list first, because destroying them while enumerating the
            // transform would change the collection being iterated.
            List<GameObject> childs = new List<GameObject>();
            foreach (Transform child in transform)
            {
                childs.Add(child.gameObject);
            }
            foreach (GameObject child in childs)
            {
                DestroyObject(child);
            }

            outlinesWaterfall = new GameObject().transform;
            outlinesWaterfall.gameObject.name = "OutlinesWaterfall";
            outlinesWaterfall.SetParent(transform);
            outlinesWaterfall.localPosition = Vector3.zero;
            outlinesWaterfall.localScale = Vector3.one;

            lettersWaterfall = new GameObject().transform;
            lettersWaterfall.gameObject.name = "LettersWaterfall";
            lettersWaterfall.SetParent(transform);
            lettersWaterfall.localPosition = Vector3.zero;
            lettersWaterfall.localScale = Vector3.one;
            // The letters container is made the last sibling so UI rendering draws the letters
            // above the outlines.
            lettersWaterfall.SetAsLastSibling();

            // The outline container is shown only when both the font and these properties enable
            // outlines.
            outlinesWaterfall.gameObject.SetActive(Def.GetIsOutline() && prop.isOutline);
        }
        /// <summary>
        /// DBProvider uses each value's name as the asset name under DBs/CustomFonts.
        /// </summary>
        public enum CustomFontType
        {
            Font1, Font2
        }
        public enum TextAlignement
        {
            Center, Left, Right
        }

        /// <summary>
        /// Per-object settings; in play mode, changes show only after the next Refresh.
        /// </summary>
        [Serializable]
        public class CustomFontTextProperties
        {
            public bool isDebugMode;
            public string textValue;
            public float fontSize = 20;
            public CustomFontType fontType;
            public TextAlignement align;
            public Color topColor = Color.red;
            public Color botColor = Color.yellow;
            public bool isGradient = false;
            public bool isLeaning;
            public Color outlineColor = Color.white;
            public bool debugIsHighlight;
            public bool debugIsGrayscale;

            public ButtonWithStates button;
            public bool isButton;
            public bool isOutline = true;
        }
        [Serializable]
        public class LetterSprites
        {
            public char letterValue;
            public Sprite letter;
            public Sprite outline;
        }
        /// <summary>
        /// Pairs a glyph image with its optional outline so both are positioned and moved together.
        /// </summary>
        public class SpawnedLetter
        {
            public Image letter;
            public Image outline;

            public void SetPosition(Vector2 position)
            {
                letter.transform.localPosition = position;
                if (outline != null)
                {
                    outline.transform.localPosition = position;
                }
            }
            public void Move(Vector3 offset)
            {
                letter.transform.localPosition += offset;
                if (outline != null)
                {
                    outline.transform.localPosition += offset;
                }
            }
            /// <summary>
            /// Width and height are the source texture's size in pixels, not the sprite rect or the
            /// on-screen size.
            /// </summary>
            public float GetLetterWidth()
            {
                return letter.sprite.texture.width;
            }
            public float GetLetterHeight()
            {
                return letter.sprite.texture.height;
            }
        }
    }
