/*
 * Paints the foreground sprites with the level's colour on Restart and moves a darkening sprite
 * with the camera every LateUpdate. During a run its alpha follows the dunk factor. When the
 * session ends or the level restarts, the darkening is cleared.
 */
using System;
using UnityEngine;

// Colours the stadium from the current level and, during a run, darkens it over the camera as the dunk factor rises.
public class BackgroundColorsManager : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer[] foregrounds;
    [SerializeField]
    private SpriteRenderer darkening;

    private LevelDB levelDB;
    private Transform cameraTransform;
    private Func<float> getDunkFactor;
    private bool inRun;

    public void Init(LevelDB levelDB, CameraController cameraController, Func<float> getDunkFactor, Func<PlayerState> getState, Transform visualObject, StadiumInfoItf stadiumInfo)
    {
        this.levelDB = levelDB;
        cameraTransform = cameraController.transform;
        this.getDunkFactor = getDunkFactor;
    }

    public void OnGameStarted()
    {
        inRun = true;
    }

    public void OnSessionEnded()
    {
        inRun = false;
        // A factor of 0 sets alpha to 0, so the stadium shows undimmed between runs.
        SetDarkening(0);
    }

    public void Restart()
    {
        foreach (var item in foregrounds)
        {
            item.color = levelDB.GetForegroundColor();
        }
        SetDarkening(0);
    }

    void LateUpdate()
    {
        Vector3 p = cameraTransform.position;
        // Only x and y follow the camera; the sprite keeps its own z.
        darkening.transform.position = new Vector3(p.x, p.y, darkening.transform.position.z);
        if (inRun)
        {
            SetDarkening(getDunkFactor());
        }
    }

    private void SetDarkening(float factor)
    {
        Color color = levelDB.GetDarkeingColor();
        // The level colour's alpha is scaled by the factor, e.g. alpha 0.8 with factor 0.5 gives
        // 0.4.
        darkening.color = color.ChangeA(color.a * factor);
    }
}
