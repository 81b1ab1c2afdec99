/*
 * Combines several swipe sources, returning the first swipe with a value in constructor order.
 */
using UnityEngine;

namespace DiscoDave
{
    public class MultipleSwipeSources : ISwipeSource
    {
        private ISwipeSource[] _sources;
        private Swipe EMPTY = default(Swipe);

        public MultipleSwipeSources(params ISwipeSource[] sources)
        {
            _sources = sources;
        }

        public Swipe Update() 
        {
            foreach (var swipeSource in _sources) {
                // Once an earlier source reports a swipe, the later sources are not updated on
                // that frame.
                var swipe = swipeSource.Update();
                if (swipe.HasValue) { return swipe; }
            }
            return EMPTY;
        }
    }
}
