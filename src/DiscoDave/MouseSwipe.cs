/*
 * Reports a drag with the left mouse button as a swipe once it passes a minimum distance in
 * pixels. The press frame records the start point and takes a new Id. Each held frame then
 * measures from that start, so the same Id is reported again on every frame of the drag.
 */
using UnityEngine;

namespace DiscoDave
{
    public class MouseSwipe : ISwipeSource
    {
        private IdSource _idSource;
        private float _minDist;
        private Vector3 _currentSwipeStartPos;
        private int _currentSwipeId;

        public MouseSwipe(IdSource idSource, float minDist)
        {
            _idSource = idSource;
            _minDist = minDist;
        }

        public Swipe Update()
        {
            Swipe swipe;
            swipe = new Swipe();

            if (Input.GetMouseButtonDown(0)) {
                _currentSwipeStartPos = Input.mousePosition;
                _currentSwipeId = _idSource.NextId();
            }

            if (Input.GetMouseButton(0)) {
                Vector3 delta = Input.mousePosition - _currentSwipeStartPos;
                // Below the threshold HasValue is false, but Direction and Id are still filled in.
                swipe.HasValue = Vector3.Magnitude(delta) > _minDist;
                swipe.Direction = Vector3.Normalize(delta);
                swipe.Id = _currentSwipeId;
            }

            return swipe;
        }

        public static MouseSwipe ResolutionIndependent(IdSource idSource, float swipeMinInches)
        {
            float dpi = Screen.dpi;
            // Converts inches to pixels: 0.5 inches at 320 dpi gives 160. Unity reports Screen.dpi
            // as 0 when it is unknown, and then any nonzero movement counts.
            float minDist = swipeMinInches * dpi;
            return new MouseSwipe(idSource, minDist);
        }
    }
}
