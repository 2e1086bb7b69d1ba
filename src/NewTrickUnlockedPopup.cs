/*
 * Popup for a newly unlocked trick. Display spawns the trick's name object under a spawn point and
 * shows the popup. The OK button runs the callback given to Init, then hides the popup and
 * destroys the spawned name.
 */
using System;
using UnityEngine;

public class NewTrickUnlockedPopup : MonoBehaviour
{
  [SerializeField] private Transform trickNameSpawnPoint;
  private Action onOKButtonClickCallback;
  private GameObject trickName;

  public void Init(Action onButtonClick)
  {
    onOKButtonClickCallback = onButtonClick;
  }

  public void Display(TrickInfo trickInfo)
  {
    trickName = Instantiate(trickInfo.DunkName, Vector3.zero, Quaternion.identity, trickNameSpawnPoint);
    // The instance is placed relative to the spawn point after parenting, so it sits exactly on
    // it.
    trickName.transform.localPosition = Vector3.zero;
    Show();
  }

  public void OnButtonClick()
  {
    // Init must have been called first, since the callback is invoked without a check.
    onOKButtonClickCallback();
    Hide();
  }

  private void Hide()
  {
    // Destroying the spawned name keeps names from piling up under the spawn point over repeated
    // Display calls.
    if(trickName != null)
    {
      Destroy(trickName);
      trickName = null;
    }
    gameObject.SetActive(false);
  }
  private void Show()
  {
    gameObject.SetActive(true);
  }
}
