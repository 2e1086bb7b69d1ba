/*
 * Hides groups of main-menu objects while the options or VIP explanation screens are open and
 * shows them again on exit. Each list is switched as a group.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainSceneObjectsDeactivator : MonoBehaviour
{
  [SerializeField] private List<GameObject> objectToDeactivateInOptions;
  [SerializeField] private List<GameObject> objectToDeactivateInVIPExplain;

  public void OnEnterToOptions()
  {
    // The exit methods reactivate this same list, so enter and exit calls are meant to come in
    // pairs.
    objectToDeactivateInOptions.SetActive(false);
  }

  public void OnExitFromOptions()
  {
    objectToDeactivateInOptions.SetActive(true);
  }

  public void OnEnterToVIPExplain()
  {
    objectToDeactivateInVIPExplain.SetActive(false);
  }

  public void OnExitFromVIPExplain()
  {
    objectToDeactivateInVIPExplain.SetActive(true);
  }
}
