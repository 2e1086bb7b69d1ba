/*
 * Switches one fixed set of scene objects off on Init and at session end, and back on when a game
 * starts, so they are active only during play.
 */
using UnityEngine;

public class GameSceneToMainSceneAdjuster : MonoBehaviour
{
    [SerializeField]
    private GameObject[] objectsToTurnOffInMenu;

    public void Init()
    {
        TurnOff();
    }

    public void OnGameStart()
    {
        TurnOn();
    }

    public void OnSessionEnd()
    {
        TurnOff();
    }

    private void TurnOff()
    {
        foreach (var item in objectsToTurnOffInMenu)
        {
            item.SetActive(false);
        }
    }

    private void TurnOn()
    {
        foreach (var item in objectsToTurnOffInMenu)
        {
            item.SetActive(true);
        }
    }

}
