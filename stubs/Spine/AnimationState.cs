// Stand-in for the Spine runtime's AnimationState: records the animation set on each track.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public readonly Dictionary<int, string> tracks = new Dictionary<int, string>();

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            tracks[trackIndex] = animationName;
        }
    }
}
