using System;
using UnityEngine.Events;

namespace DiscoDave
{
    /// <summary>
    /// Raised with the index of the item a snapping scroll has come to rest on.
    /// </summary>
    [Serializable]
    public class ScrollFocusEvent : UnityEvent<int>
    {
    }
}
