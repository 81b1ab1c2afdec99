using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// A UI state: the objects it switches on and off. Apply switches them, the offs first.
    /// </summary>
    public class UIGroupState
    {
        List<GameObject> _enables = new List<GameObject>();
        List<GameObject> _disables = new List<GameObject>();

        public void Enables(params GameObject[] objects)
        {
            _enables.AddRange(objects);
        }

        public void Disables(params GameObject[] objects)
        {
            _disables.AddRange(objects);
        }

        public void Apply()
        {
            foreach (var o in _disables)
            {
                o.SetActive(false);
            }
            foreach (var o in _enables)
            {
                o.SetActive(true);
            }
        }
    }
}
