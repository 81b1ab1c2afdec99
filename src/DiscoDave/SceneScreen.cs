/*
 * A plain class, not a MonoBehaviour, that treats a scene root object as a screen: showing or
 * adding turns the object on, and hiding or removing turns it off. The object is passed to the
 * constructor.
 */
using FENBENOR;
using UnityEngine;

namespace DiscoDave
{
    public class SceneScreen : IScreen
    {
        GameObject _sceneParent;

        public SceneScreen(GameObject sceneParent)
        {
            _sceneParent = sceneParent;
        }

        /// <summary>
        /// Nothing to set up, because the object comes in through the constructor.
        /// </summary>
        public void Init()
        {
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
        }

        public void BecameVisible()
        {
            _sceneParent.SetActive(true);
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameHidden()
        {
            _sceneParent.SetActive(false);
        }
    }
}
