using Atlas;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    /// <summary>
    /// The coin lottery: when the coins reach the price, pushing it draws a character and shows it
    /// and whether it is new; otherwise it shows the coins still needed.
    /// </summary>
    public class CharacterUnlockScreen : MonoBehaviour, IScreen
    {
        [SerializeField]
        Text _characterName;

        [SerializeField]
        UICharacterWrapper _characterModel;

        /// <summary>
        /// Shown when the character drawn was not unlocked before.
        /// </summary>
        [SerializeField]
        GameObject _newCharacter;

        /// <summary>
        /// Shown when the character drawn was already unlocked.
        /// </summary>
        [SerializeField]
        GameObject _alreadyUnlocked;

        /// <summary>
        /// Shown with the coins still needed when there was no draw.
        /// </summary>
        [SerializeField]
        Text _requiredCoins;

        [SerializeField]
        Text _coins;

        [SerializeField]
        Button _playButton;

        [SerializeField]
        GameObject _canvas3DCamera;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        CharacterUnlocker _characterUnlocker;

        [Dependency]
        IAchievements _achievements;

        [Dependency]
        GameData _gameData;

        LotteryExtraction _extraction;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            var stats = _characterUnlocker.GetLotteryStats();
            bool drawn = stats.EnoughCoinsForUnlock;
            if (drawn)
            {
                _extraction = _characterUnlocker.LotteryUnlock();
                _characterName.text = _extraction.Character.Name;
                _characterModel.Init(Instantiate(_gameData.PrefabForCharacter(_extraction.Character)));
                _characterModel.SetAvailable(true);
                CheckUnlockAchievements();
            }
            _requiredCoins.text = stats.RequiredCoinsForNextUnlock.ToString();
            _coins.text = _playerProfile.Coins.ToString();

            _characterName.gameObject.SetActive(drawn);
            _characterModel.gameObject.SetActive(drawn);
            _newCharacter.SetActive(drawn && _extraction.IsNew);
            _alreadyUnlocked.SetActive(drawn && !_extraction.IsNew);
            _playButton.gameObject.SetActive(drawn);
            _requiredCoins.gameObject.SetActive(!drawn);
        }

        /// <summary>
        /// Also destroys the model shown, so the next draw starts empty.
        /// </summary>
        public void RemovedFromStack()
        {
            BecameHidden();
            foreach (Transform model in _characterModel.transform)
            {
                Destroy(model.gameObject);
            }
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            _canvas3DCamera.SetActive(true);
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
            _canvas3DCamera.SetActive(false);
        }

        void CheckUnlockAchievements()
        {
            AchievementCheckers.Unlocked1Character.Check(_achievements, _characterUnlocker);
            AchievementCheckers.Unlocked3Characters.Check(_achievements, _characterUnlocker);
            AchievementCheckers.Unlocked10Characters.Check(_achievements, _characterUnlocker);
        }

        /// <summary>
        /// Selects the character drawn, clears down to the scene and starts a run with it.
        /// </summary>
        public void PlayButtonHandler()
        {
            _playerProfile.SelectedCharacterId = _extraction.Character.Id;
            _screenStack.PopUntil(Screens.Scene);
            _screenStack.Push(Screens.Gameplay);
        }

        public void BackButtonHandler()
        {
            _screenStack.Pop();
        }
    }
}
