using System;
using System.Collections;
using FENBENOR;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Runs an action at the end of the current frame, after the button press that asked for it is
    /// handled.
    /// </summary>
    public static class ButtonHacks
    {
        public static void ExecAtEndOfFrame(Coroutines coroutines, Action action)
        {
            coroutines.StartCoroutine(AtEndOfFrame(action));
        }

        static IEnumerator AtEndOfFrame(Action action)
        {
            yield return new WaitForEndOfFrame();
            action();
        }
    }
}
