using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Base for scene pieces that are switched through Activate and Deactivate.
    /// </summary>
    public abstract class IEnvironmentComponent : MonoBehaviour
    {
        public abstract void Activate();
        public abstract void Deactivate();
    }
}
