/*
 * Optional swipe direction; Direction is meaningful only when HasValue is true.
 */
using UnityEngine;

namespace DiscoDave
{
    public struct BoardSwipe
    {
        public bool HasValue;
        public Vector3 Direction;
    }
}
