// Stand-in for the Spine runtime's SkeletonAnimation component: holds the skeleton's animation state.
namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public AnimationState state = new AnimationState();
    }
}
