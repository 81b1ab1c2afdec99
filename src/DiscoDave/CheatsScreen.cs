using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    /// <summary>
    /// Testing switches: god mode (only when the game has cheats) and the FPS counter. Each switch
    /// shows its state by a child object that is active while the switch is on.
    /// </summary>
    public class CheatsScreen : MonoBehaviour, IScreen
    {
        [SerializeField]
        Button _godModeButton;

        [SerializeField]
        GameObject _godModeOn;

        [SerializeField]
        GameObject _fpsCounterOn;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        Game _game;

        [Dependency]
        FPSCounter _fpsCounter;

        /// <summary>
        /// Game keeps god mode to itself, so the screen follows its toggles.
        /// </summary>
        bool _godMode;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            _godModeButton.gameObject.SetActive(_game.HasCheats);
            _godModeOn.SetActive(_godMode);
            _fpsCounterOn.SetActive(_fpsCounter.gameObject.activeSelf);
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        public void GodModeButtonHandler()
        {
            _game.ToggleGodMode();
            _godMode = !_godMode;
            _godModeOn.SetActive(_godMode);
        }

        public void FPSCounterButtonHandler()
        {
            var counter = _fpsCounter.gameObject;
            counter.SetActive(!counter.activeSelf);
            _fpsCounterOn.SetActive(counter.activeSelf);
        }

        public void BackButtonHandler()
        {
            _screenStack.Pop();
        }
    }
}
