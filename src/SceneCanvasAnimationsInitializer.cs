using UnityEngine;

// Puts a scene's UI animations at their start (to be played) or at rest (no animation), and plays them.
public class SceneCanvasAnimationsInitializer : MonoBehaviour
{
    [SerializeField]
    private BaseCanvasAnimation[] animations = new BaseCanvasAnimation[0];

    public void Init(bool animate)
    {
        foreach (var animation in animations)
        {
            animation.Restart(animate);
        }
    }

    public void StartAnimations()
    {
        foreach (var animation in animations)
        {
            animation.StartAnimation();
        }
    }
}
