/*
 * Tutorial step screen. It shows itself when pushed, and after half a second of unscaled time it
 * reports the colour timeout event to the tutorial. The wait runs on the shared Coroutines
 * service, so it does not depend on this object staying active.
 */
using System.Collections;
using Atlas;
using FENBENOR;
using UnityEngine;

namespace DiscoDave
{
    public class TutorialColorsScreen : MonoBehaviour, IScreen
    {
        [Dependency]
        ITutorial _tutorial;

        [Dependency]
        Coroutines _coroutines;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            _coroutines.StartCoroutine(NotifyTutorialAfter(.5f));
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
            _tutorial.Consume(TutorialEvents.TutorialColorTimeout);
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
