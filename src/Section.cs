/*
 * A run segment whose layout comes from the ActionObject children of actionObjectsHolder, read in
 * child order by Init. Init must run before placement. SetAsFirst and SetBehind move the whole
 * transform so that the start point lands at the origin or at the previous section's end point.
 * The start point lies 1.5 × 8 = 12 units left of the first action object, and the end point is
 * the x of the last action object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Section : MonoBehaviour
{
    private const float TIME_TO_RUN_BEFORE_EJECTOR = 1.5f;

    [SerializeField]
    private SectionDifficulty difficulty;

    [SerializeField]
    private SectionName sectionName;

    [SerializeField]
    private Transform actionObjectsHolder;


    private List<ActionObject> actionObjects;

    public SectionDifficulty Difficulty
    {
        get
        {
            return difficulty;
        }

        set
        {
            difficulty = value;
        }
    }

    public SectionName SectionName
    {
        get
        {
            return sectionName;
        }
    }

    public void Init()
    {
        InitActionObjects();
    }

    public void SetAsFirst()
    {
        transform.position -= GetStartPoint();
    }

    public void SetBehind(Section section)
    {
        // Only the x of the previous end point is used, so the start point's y and z come out at
        // zero. For example, if the previous section ends at x = 40 and the start point is 5 units
        // right of this position, the section moves to x = 35.
        transform.position = Vector3.right * section.GetEndPoint() + (transform.position - GetStartPoint());
    }

    public List<ActionObject> GetActionObjects()
    {
        return actionObjects;
    }

    public void Activate()
    {
        foreach (var item in actionObjects)
        {
            item.OnParentSectionEnter();
        }
    }

    public float GetEndPoint()
    {
        return actionObjects[actionObjects.Count - 1].Position.x;
    }

    private Vector3 GetStartPoint()
    {
        return (actionObjects[0].transform.position - Vector3.right * TIME_TO_RUN_BEFORE_EJECTOR * 8f);
    }

    private void InitActionObjects()
    {
        actionObjects = new List<ActionObject>();

        for (int i = 0; i < actionObjectsHolder.childCount; i++)
        {
            actionObjects.Add(actionObjectsHolder.GetChild(i).GetComponent<ActionObject>());
        }
    }
}
