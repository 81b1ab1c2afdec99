using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Switches the scene's environment pieces by theme: None and Main show the main disco set,
    /// Halloween its own set. Every IEnvironmentComponent under the other set is deactivated.
    /// </summary>
    public class DiscoEnvironment : MonoBehaviour
    {
        [SerializeField]
        GameObject _mainSet;

        [SerializeField]
        GameObject _halloweenSet;

        GameTheme _gameTheme;

        public GameTheme GameTheme
        {
            get
            {
                return _gameTheme;
            }
            set
            {
                _gameTheme = value;
                bool halloween = value == GameTheme.Halloween;
                // The hidden set goes first, so the shown set's pieces are the last to register
                // themselves (the SpectrumProcessor hands itself to the board).
                SetActive(halloween ? _mainSet : _halloweenSet, false);
                SetActive(halloween ? _halloweenSet : _mainSet, true);
            }
        }

        /// <summary>
        /// Inactive pieces are included, since a deactivated piece switches its own object off.
        /// </summary>
        void SetActive(GameObject set, bool active)
        {
            foreach (var component in set.GetComponentsInChildren<IEnvironmentComponent>(true))
            {
                if (active)
                {
                    component.Activate();
                }
                else
                {
                    component.Deactivate();
                }
            }
        }
    }
}
