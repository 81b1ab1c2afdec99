using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Rewinds a clip to its first frame, so the next Play starts from the beginning.
    /// </summary>
    public static class AnimationHacks
    {
        public static void Reset(Animation animation, string clipName)
        {
            animation.Stop();
            animation[clipName].time = 0;
        }
    }
}
