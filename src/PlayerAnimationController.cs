using UnityEngine;

// The mascot's animation timings that the level needs.
public class PlayerAnimationController : MonoBehaviour
{
    [SerializeField]
    private float firstJumpAnimationTime = 1;

    public float GetFirstJumpAnimationTime()
    {
        return firstJumpAnimationTime;
    }
}
