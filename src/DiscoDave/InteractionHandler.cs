using System;
using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Dispatches touched objects to the action registered for their tag.
    /// </summary>
    public class InteractionHandler
    {
        private Dictionary<string, Action<GameObject>> _handlersByTag;

        public InteractionHandler(Dictionary<string, Action<GameObject>> handlersByTag)
        {
            _handlersByTag = handlersByTag;
        }

        /// <summary>
        /// Empties the queue in order, so a coin queued before its tile is handled first.
        /// </summary>
        public void Handle(Queue<GameObject> interactions)
        {
            while (interactions.Count > 0)
            {
                GameObject other = interactions.Dequeue();
                _handlersByTag[other.tag](other);
            }
        }
    }
}
