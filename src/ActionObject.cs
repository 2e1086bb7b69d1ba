using UnityEngine;

// Something placed in a section (trampoline, basket, box); the player meets it by its x.
public class ActionObject : MonoBehaviour
{
    public Vector3 Position
    {
        get { return transform.position; }
    }

    public void Init(ActionObjectsDB actionObjectsDB, LevelDB levelDB, float groundPosition)
    {
    }

    public void OnParentSectionEnter()
    {
    }
}
