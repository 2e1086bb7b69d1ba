/*
 * Plays a sprite sequence on the attached Image at a fixed frame rate. Awake shows the first
 * sprite, and Update moves to the next sprite each time a frame's worth of time has built up.
 */
using UnityEngine;
using UnityEngine.UI;

public class GifAnimation : MonoBehaviour
{
  [SerializeField] private Sprite[] sprites;
  [SerializeField] private float fps = 15.0f;
  private float timer;
  private int spriteIndex;
  private Image image;
  /// <summary>
  /// Seconds per frame: fps 15 gives about 0.0667 s.
  /// </summary>
  private float span { get { return 1.0f / fps; } }

  private void Awake()
  {
    image = GetComponent<Image>();
    RefreshSprite();
  }

  private void Update()
  {
    timer += Time.deltaTime;
    if(timer >= span)
    {
      // The span is subtracted rather than the timer being reset, so leftover time carries into
      // the next frame. At most one frame advances per Update.
      timer -= span;
      spriteIndex++;
      if(spriteIndex >= sprites.Length)
      {
        spriteIndex = 0;
      }
      RefreshSprite();
    }
  }

  private void RefreshSprite()
  {
    image.sprite = sprites[spriteIndex];
  }
}
