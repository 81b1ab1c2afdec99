/*
 * Reads the arrow keys as swipes, producing one swipe per key press.
 */
using UnityEngine;

namespace DiscoDave
{
    public class KeyboardSwipe : ISwipeSource
    {
        private IdSource _idSource;

        public KeyboardSwipe(IdSource idSource)
        {
            _idSource = idSource;
        }

        public Swipe Update()
        {
            Swipe swipe;
            swipe = new Swipe();

            // GetKeyDown is true only on the frame the key goes down, so each press yields one
            // swipe with a new Id. If several keys go down in one frame, the first in the order
            // left, right, up, down wins.
            if (Input.GetKeyDown(KeyCode.LeftArrow)) {
                swipe.Direction = Vector3.left;
                swipe.Id = _idSource.NextId();
            } else if (Input.GetKeyDown(KeyCode.RightArrow)) {
                swipe.Direction = Vector3.right;
                swipe.Id = _idSource.NextId();
            } else if (Input.GetKeyDown(KeyCode.UpArrow)) {
                swipe.Direction = Vector3.up;
                swipe.Id = _idSource.NextId();
            } else if (Input.GetKeyDown(KeyCode.DownArrow)) {
                swipe.Direction = Vector3.down;
                swipe.Id = _idSource.NextId();
            }

            // With no key pressed, Direction stays zero, so HasValue is false and Id stays 0.
            swipe.HasValue = swipe.Direction != Vector3.zero;
            return swipe;
        }
    }
}
