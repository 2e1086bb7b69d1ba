/*
 * Passes positions through the tutorial's ControlPosition when built with a TutorialV1; for any
 * other tutorial, or null, positions come back unchanged.
 */
using UnityEngine;

public class PositionApprover
{
    private TutorialV1 tutorial;
    public PositionApprover(Tutorial tutorial)
    {
        if (tutorial is TutorialV1)
        {
            this.tutorial = (TutorialV1)tutorial;
        }
    }
    public Vector2 CheckPosition(Vector2 position)
    {
        if (tutorial != null)
        {

            return this.tutorial.ControlPosition(position);
        }
        return position;
    }
}
