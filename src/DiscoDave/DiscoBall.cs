/*
 * Shows or hides the disco ball by switching its GameObject on when the environment activates it
 * and off when it deactivates it.
 */
using UnityEngine;

namespace DiscoDave
{

    public class DiscoBall : IEnvironmentComponent
    {
        private Transform _ball;

        public override void Activate()
        {
            gameObject.SetActive(true);
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
        }
    }

}
