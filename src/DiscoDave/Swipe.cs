/*
 * Optional swipe with an id; Id and Direction are meaningful only when HasValue is true.
 */
using UnityEngine;

namespace DiscoDave
{
    public struct Swipe
    {
        public bool HasValue;

        public int Id;
        public Vector3 Direction;
    }
}
