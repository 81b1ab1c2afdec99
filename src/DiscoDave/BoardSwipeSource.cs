/*
 * Turns raw swipes into board-aligned moves along a single axis, reporting each distinct swipe
 * once. The swipe direction is rotated about Z by the board tilt and then snapped to its dominant
 * axis. The Id of the last consumed swipe is kept, so later frames of the same swipe return an
 * empty result.
 */
using UnityEngine;

namespace DiscoDave
{
    public class BoardSwipeSource
    {
        private BoardSwipe EMPTY;

        private Swipe _lastConsumedSwipe;
        private float _boardTilt;

        public BoardSwipeSource(float boardTilt)
        {
            _boardTilt = boardTilt;
            EMPTY = default(BoardSwipe);
        }

        public BoardSwipe Update(Swipe swipe)
        {
			// A held swipe can report the same Id on every frame, so the Id check keeps it from
			// producing more than one move.
			if (swipe.HasValue && (swipe.Id != _lastConsumedSwipe.Id))
            {
                _lastConsumedSwipe = swipe;

                Vector3 world = swipe.Direction;
                Vector3 boardSpace = Quaternion.Euler(0, 0, _boardTilt)*world;

                BoardSwipe result;
                result = new BoardSwipe();
                result.HasValue = true;

                // Ties go to the vertical branch, and screen Y maps to board forward (Z). For
                // example, a board-space vector (0.6, -0.8) gives -forward.
                if (Mathf.Abs(boardSpace.x) > Mathf.Abs(boardSpace.y))
                {
                    // horizontal
                    result.Direction = Mathf.Sign(boardSpace.x) * Vector3.right;
                }
                else
                {
                    // vertical
                    result.Direction = Mathf.Sign(boardSpace.y) * Vector3.forward;
                }

                return result;
            }

            return EMPTY;
        }
    }
}
