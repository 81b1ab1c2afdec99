using Atlas;
using FENBENOR;
using FENBENOR.IAP;
using UnityEngine;
using UnityEngine.UI;

namespace DiscoDave
{
    /// <summary>
    /// Runs the Game: feeds it swipes, shows score, combo and coins, relays character events to
    /// the tutorial and, at game over, banks the run and offers a revive or the game over screen.
    /// </summary>
    public class GameplayScreen : MonoBehaviour, IScreen
    {
        /// <summary>
        /// Shortest mouse drag, in inches, that counts as a swipe.
        /// </summary>
        private const float SWIPE_MIN_INCHES = 0.1f;

        [SerializeField]
        Text _score;

        [SerializeField]
        Text _combo;

        [SerializeField]
        Text _coins;

        [Dependency]
        Game _game;

        [Dependency]
        ScreenStack _screenStack;

        [Dependency]
        PlayerProfile _playerProfile;

        [Dependency]
        GameData _gameData;

        [Dependency]
        DiscoAudio _audio;

        [Dependency]
        ITutorial _tutorial;

        [Dependency]
        IAchievements _achievements;

        [Dependency]
        ILeaderboards _leaderboards;

        [Dependency]
        RewardedVideos _rewardedVideos;

        [Dependency]
        IAds _ads;

        [Dependency]
        Shop _shop;

        ISwipeSource _swipeSource;
        int _lastSwipeId;
        /// <summary>
        /// Coins already in the status when this run started; a revived run brings the coins that
        /// the first game over banked.
        /// </summary>
        long _startCoins;

        public void Init()
        {
            IOC.InjectDependenciesInto(this);
            var ids = new IdSource();
            _swipeSource = new MultipleSwipeSources(new KeyboardSwipe(ids),
                MouseSwipe.ResolutionIndependent(ids, SWIPE_MIN_INCHES));

            _game.OnScoreUpdate = ShowScore;
            _game.OnComboUpdate = ShowCombo;
            _game.OnCoinUpdate = ShowCoins;
            _game.OnCharacterEvent = RelayCharacterEvent;
            _game.OnGameOver = GameOver;
        }

        /// <summary>
        /// A revived status in the params continues that run and its turn; anything else starts a
        /// new turn from a fresh status.
        /// </summary>
        public void AddedToStack(ScreenParams paramz)
        {
            BecameVisible();
            var status = paramz.OrDefault(default(GameStatus));
            if (!status.ConsumedRevive)
            {
                _rewardedVideos.AvailableThisTurn = true;
            }
            _startCoins = status.Coins;

            _game.Start(_gameData.BuildCharacter(_playerProfile.SelectedCharacterId), _audio, status);
            _score.text = status.Score.ToString();
            _combo.text = status.Combo.ToString();
            _coins.text = status.Coins.ToString();
            _audio.PlayGameMusic();
            _tutorial.Consume(TutorialEvents.GameStarted);
        }

        public void RemovedFromStack()
        {
            BecameHidden();
        }

        public void BecameVisible()
        {
            gameObject.SetActive(true);
        }

        public void BecameHidden()
        {
            gameObject.SetActive(false);
        }

        public void PauseGame()
        {
            _game.SetPaused(true);
        }

        public void ResumeGame()
        {
            _game.SetPaused(false);
        }

        /// <summary>
        /// A mouse drag keeps its id over several frames; the tutorial hears it once.
        /// </summary>
        void Update()
        {
            Swipe swipe = _swipeSource.Update();
            if (swipe.HasValue && swipe.Id != _lastSwipeId)
            {
                _lastSwipeId = swipe.Id;
                _tutorial.Consume(TutorialEvents.UserSwiped);
            }
            _game.Update(swipe);
        }

        void ShowScore(GameStatus status)
        {
            _score.text = status.Score.ToString();
            AchievementCheckers.Score100.Check(_achievements, status);
            AchievementCheckers.Score500.Check(_achievements, status);
            AchievementCheckers.Score1000.Check(_achievements, status);
        }

        void ShowCombo(GameStatus status)
        {
            _combo.text = status.Combo.ToString();
            AchievementCheckers.ComboX5.Check(_achievements, status);
            AchievementCheckers.ComboX10.Check(_achievements, status);
            AchievementCheckers.ComboX50.Check(_achievements, status);
        }

        void RelayCharacterEvent(GameStatus status)
        {
            _tutorial.Consume(TutorialEventTranslator.Translate(status.CharacterEvent));
        }

        void ShowCoins(GameStatus status)
        {
            _coins.text = status.Coins.ToString();
        }

        /// <summary>
        /// Banks the score and this run's coins (tripled when the multiplier is owned), then
        /// offers one revive per run while a rewarded video is ready.
        /// </summary>
        void GameOver(GameStatus status)
        {
            _playerProfile.SubmitScore(status.Score);
            _leaderboards.ReportScore(status.Score);
            var coins = (int)(status.Coins - _startCoins);
            _playerProfile.AddCoins(CoinMultiplier.X3IfBought(_playerProfile, _shop).MultiplyCoins(coins));

            if (!status.ConsumedRevive && _ads.HasRewardedVideo())
            {
                _screenStack.Push(Screens.Revive, new ScreenParams(status));
            }
            else
            {
                _screenStack.Push(Screens.GameOver);
            }
        }
    }
}
