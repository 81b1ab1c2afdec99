using UnityEngine;

namespace Atlas
{
    /// <summary>
    /// A component of a GameObject entity, kept per entity by an IAtlasPool.
    /// </summary>
    public class AtlasComponent : MonoBehaviour
    {
    }
}
