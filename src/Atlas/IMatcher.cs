/*
 * Contract for a yes-or-no test on an entity GameObject, which pools use to select groups.
 */
using UnityEngine;

namespace Atlas
{
    public interface IMatcher
    {
    	bool Matches(GameObject entity);
    }
}
