/*
 * Keeps exactly one of the on and off sound icons active, matching the given state.
 */
using UnityEngine;

public class SFXButton : MonoBehaviour {

    [SerializeField]
    private GameObject sfxOn;
    [SerializeField]
    private GameObject sfxOff;

    public void Init(bool sfxState)
    {
        Refresh(sfxState);
    }

    public void Refresh(bool sfxState)
    {
        if (sfxState)
        {
            sfxOn.SetActive(true);
            sfxOff.SetActive(false);
        }
        else
        {
            sfxOn.SetActive(false);
            sfxOff.SetActive(true);
        }
    }
}
