/*
 * Contract that takes component registrations, removes entities and returns groups of entities
 * selected by a matcher.
 */
using UnityEngine;

namespace Atlas
{
    public interface IAtlasPool
    {
        void RegisterComponent(AtlasComponent component);
        void UnregisterComponent(AtlasComponent component);
        void RemoveEntity(GameObject entity);
        IAtlasGroup GetGroup(IMatcher matcher);
    }
}
