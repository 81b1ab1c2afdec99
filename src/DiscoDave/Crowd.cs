/*
 * Shows or hides the crowd by switching its GameObject on when the environment activates it and
 * off when it deactivates it.
 */
using UnityEngine;

namespace DiscoDave
{

    public class Crowd : IEnvironmentComponent
    {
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
