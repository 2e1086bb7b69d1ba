/*
 * Restart paints every seat with the level's tribune colour and gives each fan a sprite from the
 * level's idle fan textures.
 */
using UnityEngine;

// A tribune: seat colour and fan pictures of the current level.
public class TribuneController : MonoBehaviour
{
    [SerializeField]
    private LevelDB levelDB;
    [SerializeField]
    private SpriteRenderer[] seats;
    [SerializeField]
    private SpriteRenderer[] fans;

    public void Restart()
    {
        foreach (var item in seats)
        {
            item.color = levelDB.GetTribuneSeat();
        }
        Sprite[] idle = levelDB.GetFanTextures().idle;
        for (int i = 0; i < fans.Length; i++)
        {
            // Sprites repeat in turn when fans outnumber them. With 3 idle sprites, fan index 3
            // gets idle[0], since 3 % 3 = 0.
            fans[i].sprite = idle[i % idle.Length];
        }
    }
}
