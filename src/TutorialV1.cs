using UnityEngine;

// First-run tutorial: holds the player short of the first trampoline until the first tap.
public class TutorialV1 : Tutorial
{
    private readonly float holdPositionX;

    public TutorialV1(PlayerInput playerInput, float holdPositionX)
    {
        this.holdPositionX = holdPositionX;
        IsTutorial = false;
        playerInput.OnTap += () => IsTutorial = false;
    }

    public void Begin()
    {
        IsTutorial = true;
    }

    public Vector2 ControlPosition(Vector2 position)
    {
        if (IsTutorial)
        {
            position.x = Mathf.Min(position.x, holdPositionX);
        }
        return position;
    }
}
