/*
 * Main menu screen. Each time it becomes visible, it fills in the high score and coins and picks a
 * layout based on whether the tutorial has been played. It also sets the environment theme from
 * the selected character. Button handlers push the character, shop or localization screens, open
 * leaderboards or achievements, or start the ad-removal purchase. Play replaces the menu with
 * gameplay. The logo is tied to being added to and removed from the stack, not to becoming visible
 * or hidden.
 */
using Atlas;
using FENBENOR;
using FENBENOR.IAP;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    public class MainMenuScreen : MonoBehaviour, IScreen
    {
        [SerializeField]
        LogoAnimation _logoAnimation;

        [SerializeField]
        GameObject _statsBanner;

        [SerializeField]
        Text _highScore;

        [SerializeField]
        Text _coins;

        [SerializeField]
        GameObject _buttonsParent;

        [SerializeField]
        GameObject _playButton;

        [SerializeField]
        GameObject _tapToPlay;

        [SerializeField]
        GameObject _canvas3DCamera;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        Shop _shop;

        [Dependency]
        ILeaderboards _leaderboards;

        [Dependency]
        IAchievements _achievements;

        [Dependency]
        GameData _gameData;

        [Dependency]
        DiscoEnvironment _environment;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
        }

        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            _logoAnimation.ShowLogo();
        }

        public void RemovedFromStack()
        {
            BecameHidden();
            _logoAnimation.HideLogo();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
            // Scores and coins are read again on every show, so changes made on other screens
            // appear when the menu comes back.
            _highScore.text = _playerProfile.GetHighscore().ToString();
            _coins.text = _playerProfile.Coins.ToString();

            // Until the tutorial has been played, only the tap-to-play prompt shows; the stats
            // banner, the menu buttons and the play button stay off.
            if (!_playerProfile.PlayedTutorial)
            {
                _statsBanner.SetActive(false);
                _buttonsParent.SetActive(false);
                _tapToPlay.SetActive(true);
                _playButton.SetActive(false);
            }
            else
            {
                _statsBanner.SetActive(true);
                _buttonsParent.SetActive(true);
                _tapToPlay.SetActive(false);
                _playButton.SetActive(true);
            }

            _canvas3DCamera.SetActive(true);
            // The character definition comes from game data using the selected id. Its theme is
            // applied each time the menu becomes visible, so a change of character shows on
            // return.
            var selectedCharacter = _gameData.GetCharacterDefById(_playerProfile.SelectedCharacterId);
            _environment.GameTheme = selectedCharacter.Theme;
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
            _canvas3DCamera.SetActive(false);
        }

        public void PlayButtonHandler()
        {
            // The menu is popped before gameplay is pushed, so it is removed rather than left
            // under the gameplay screen.
            _screenStack.Pop();
            _screenStack.Push(Screens.Gameplay);
        }

        public void LeaderboardsButtonHandler()
        {
            _leaderboards.Display();
        }

        public void AchievementsHandler()
        {
            _achievements.Display();
        }

        public void RemoveAdsButtonHandler()
        {
            // The purchase goes straight to the shop from the menu.
            _shop.Purchase(IAPs.AdRemoval.Id);
        }

        public void CharactersButtonHandler()
        {
            _screenStack.Push(Screens.CharacterIAP);
        }

        public void ShopButtonHandler()
        {
            _screenStack.Push(Screens.Shop);
        }

        public void SettingsButtonHandler()
        {
            _screenStack.Push(Screens.Localization);
        }
    }
}
