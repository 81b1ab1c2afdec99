using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Named groups of objects, each switched on or off as a whole.
    /// </summary>
    public class GroupsActivator
    {
        Dictionary<string, GameObject[]> _groups = new Dictionary<string, GameObject[]>();

        public void AddGroup(string groupName, params GameObject[] objects)
        {
            _groups.Add(groupName, objects);
        }

        public void SetActive(string groupName, bool active)
        {
            foreach (var o in _groups[groupName])
            {
                o.SetActive(active);
            }
        }
    }
}
