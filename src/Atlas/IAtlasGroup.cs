/*
 * Contract for a group of entity GameObjects that can be added, removed and listed, and can cache
 * chosen component types for each entity.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Atlas
{
    public interface IAtlasGroup
    {
    	void EnableComponentCachingFor(params System.Type[] types);
    	void HandleEntity(GameObject entity);
    	void RemoveEntity(GameObject entity);
        List<GameObject> GetEntities();
    	List<EntityAndComponents> GetCachedEntities();
    }
}
