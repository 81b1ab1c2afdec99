/*
 * Tutorial step screen. It shows itself when pushed, and after half a second of unscaled time it
 * reports the combo timeout event to the tutorial. The wait runs on this MonoBehaviour, so
 * deactivating the object first stops it, and then the event is not sent.
 */
using System.Collections;
using Atlas;
using FENBENOR;
using UnityEngine;

namespace DiscoDave
{
    public class TutorialCombosScreen : MonoBehaviour, IScreen
    {
        [Dependency]
        ITutorial _tutorial;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            StartCoroutine(NotifyTutorialAfter(.5f));
        }

        IEnumerator NotifyTutorialAfter(float delay)
        {
            float passed = 0;
            while (passed < delay)
            {
                // Unscaled delta keeps counting even when Time.timeScale is 0.
                passed += Time.unscaledDeltaTime;
                yield return null;
            }
            _tutorial.Consume(TutorialEvents.TutorialComboTimeout);
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
        }
    }
}
