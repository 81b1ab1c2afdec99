/*
 * Shows and hides the controls tutorial together with its swipe hand panel. It needs no services,
 * so Init is empty.
 */
using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class TutorialControlsScreen : MonoBehaviour, IScreen
    {
        [SerializeField]
        GameObject _swipeHandPanel;

        public void Init()
        {
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
            _swipeHandPanel.SetActive(false);
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            _swipeHandPanel.SetActive(true);
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }
    }
}
