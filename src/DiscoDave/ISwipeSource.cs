using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Polled for swipes. A result whose HasValue is false means no swipe from this call.
    /// </summary>
    public interface ISwipeSource
    {
        Swipe Update();
    }
}
