/*
 * Runs one round of play: each Update turns a swipe into a board move, then passes the character's
 * queued collisions to handlers keyed by tag, which change the shared GameStatus and raise the
 * On... callbacks. Landing on a tile of the character's own color ends the round unless god mode
 * is on. The round then returns time to normal speed and fires OnGameOver after a delay. Update
 * does nothing until Start has supplied a character. SetPaused and SetSpeed drive Time.timeScale
 * and the music together.
 */
using Atlas;
using FENBENOR;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
	public class Game
	{
		/// <summary>
		/// Delay in seconds between the death and OnGameOver. WaitForSeconds counts scaled time,
		/// which is being ramped back to 1 when this delay starts.
		/// </summary>
		private const float TIME_RELOAD = 2.0f;

		#region Delegates

		/// <summary>
		/// The callbacks are invoked without null checks, so each needs a handler before play
		/// starts.
		/// </summary>
		public Action<GameStatus> OnScoreUpdate;
		public Action<GameStatus> OnComboUpdate;
		public Action<GameStatus> OnCoinUpdate;
		public Action<GameStatus> OnCharacterEvent;
		public Action<GameStatus> OnGameOver;

		#endregion

		#region Dependencies

		[Dependency] private ScreenStack _screenStack;

		[Dependency] private PlayerProfile _playerProfile;

		#endregion

		private GameStatus _gameStatus;
		private bool _isPaused;
		private Board _board;
		private Character _character;
		private BoardSwipeSource _boardSwiper;
		private DiscoAudio _audio;
		private ToneChanger _toneChanger;
		private Coroutine _speedCoroutine;
		InteractionHandler _interactionHandler;
		float _playTimeStart;
		private Coroutines _coroutines;
		private bool _isGodMode;

		private Vector3 _oldDirection;
		private Vector3 _newDirection;
		private bool _sequenceStarted;
		/// <summary>
		/// Starts at 1 and CheckForHack raises it toward 7 as matching swipes arrive; any break
		/// resets it to 1.
		/// </summary>
		private int _sequenceCount = 1;

		#region API

		public Game(Board board, Coroutines coroutines, DiscoAudio audio,
			bool hasCheats)
		{
			_coroutines = coroutines;
			_gameStatus = new GameStatus();
			_boardSwiper = new BoardSwipeSource(0f);

			// Keys are tag names: Tile, Untagged and Coin.
			_interactionHandler = new InteractionHandler(
				new Dictionary<string, Action<GameObject>>() {
				{ "Tile", HandleTileInteraction },
				{ "Untagged", HandleUntaggedInteraction },
				{ "Coin", HandleCoinInteraction }
			});

			_board = board;
			_audio = audio;

			// Camera.main must carry a ToneChanger. The board's materials are registered with it
			// so its fades tint the board too.
			_toneChanger = Camera.main.GetComponent<ToneChanger>();
			_toneChanger.AddMaterials(_board.GetAllMaterials());

			HasCheats = hasCheats;
		}

		public bool HasCheats { get; private set; }

		public void Start(Character character, DiscoAudio discoAudio,
			GameStatus status)
		{
			// Resolved on every Start, replacing whatever the fields held before.
			_screenStack = Atlas.AtlasExtensions.Resolve<ScreenStack>(null);
			_playerProfile = Atlas.AtlasExtensions.Resolve<PlayerProfile>(null);

			// A previous round's character is destroyed before the new one takes its place.
			if (_character != null) {
				GameObject.Destroy(_character.gameObject);
			}

			_character = character;
			_character.Initialize(discoAudio);

			_playTimeStart = Time.unscaledTime;
			_gameStatus = status;

			_board.Initialize();
			_toneChanger.FadeOut();
		}

		public void ToggleGodMode()
		{
			_isGodMode = !_isGodMode;
		}

		public void SetPaused(bool paused)
		{
			// A running speed ramp is stopped first, otherwise it would keep overwriting
			// Time.timeScale after the pause.
			_coroutines.StopCoroutine(_speedCoroutine);
			_isPaused = paused;
			_audio.PauseMusic(paused);
			_audio.PlayPausedEffect();
			Time.timeScale = paused ? 0 : 1;
		}

		public void SetSpeed(float speed, float transitionTime)
		{
			_coroutines.StopCoroutine(_speedCoroutine);
			_speedCoroutine =
				_coroutines.StartCoroutine(SetSpeedCoroutine(speed,
					transitionTime));
			// Speed 0 counts as paused, so Update skips input while stopped.
			_isPaused = speed == 0;
			_audio.PauseMusic(speed == 0);
		}

		/// <summary>
		/// Advances on unscaled time so the ramp still progresses when timeScale starts at 0. For
		/// example, 0 to 1 over 0.25 s gives 0.5 after 0.125 s. A zero duration skips the loop and
		/// sets the target at once.
		/// </summary>
		private IEnumerator SetSpeedCoroutine(float toSpeed,
			float transitionDuration)
		{
			float t = 0.0f;
			float fromSpeed = Time.timeScale;
			float currentSpeed = fromSpeed;

			while (t < transitionDuration) {
				t += Time.unscaledDeltaTime;
				currentSpeed = Mathf.Lerp(fromSpeed, toSpeed,
					t / transitionDuration);
				Time.timeScale = currentSpeed;
				_audio.SetPitch(currentSpeed);
				yield return null;
			}

			Time.timeScale = toSpeed;
			_audio.SetPitch(toSpeed);
		}

		public void Update(Swipe swipe)
		{
			if (_isPaused || _character == null) {
				return;
			}

			BoardSwipe boardSwipe = _boardSwiper.Update(swipe);
			Vector3 direction = boardSwipe.Direction;

			// A move also feeds the swipe-pattern check and a DaveMoved event.
			if (_character.enabled && boardSwipe.HasValue) {
				_character.Move(direction, _board);
				CheckForHack(direction);
				_gameStatus.CharacterEvent = CharacterEvent.DaveMoved;
				OnCharacterEvent(_gameStatus);
			}
			
			if (_character.IsHigh()) {
				_gameStatus.CharacterEvent = CharacterEvent.DaveAtMaxHeight;
				OnCharacterEvent(_gameStatus);
			}

			Queue<GameObject> interactions = _character.GetInteractions();

			_interactionHandler.Handle(interactions);
		}

		public void CloseComboHint()
		{
			_board.StopColorstreakAnimation();
		}

		public float TriggerComboHint()
		{
			return _board.HighlightComboIndicator();
		}

		#endregion

		#region Collision Handling

		private void HandleCoinInteraction(GameObject other)
		{
			_audio.PlayCoinCollect();
			_board.DestroyCoin();
			_gameStatus.Coins++;
			OnCoinUpdate(_gameStatus);
		}

		private void HandleTileInteraction(GameObject other)
		{
			Tile tile = other.GetComponent<Tile>();
			int tileColorIndex = tile.ColorIndex;
			int characterColorIndex = _character.BoardColorIndex;

			// Saved before any change so the score callback below fires only when this hit altered
			// the score.
			_gameStatus.PreviousScore = _gameStatus.Score;

			bool comboContinued = _board.UpdateHit(tile, tileColorIndex);

			if (comboContinued) {
				_audio.PlayComboProgress();
				_character.IncreaseComboRoll();
				_board.EmitStreakParticles();
				_gameStatus.Combo++;
			}
			else {
				_audio.ResetComboProgress();
				_character.DecreaseComboRoll();

				// checks if there are at least 2 different colors in a combo
				if (tileColorIndex != characterColorIndex) {
					_gameStatus.ComboCount++;
					// A finished combo scores its square: a combo of 3 adds 9.
					_gameStatus.Score += _gameStatus.Combo * _gameStatus.Combo;

					if (_gameStatus.Combo > _gameStatus.ComboValueMax)
						_gameStatus.ComboValueMax = _gameStatus.Combo;

					// Holds a running sum of combo values until it is divided by ComboCount below;
					// combos 3 and 5 give 8 / 2 = 4.
					_gameStatus.ComboValueAvg += _gameStatus.Combo;
				}
				else {
					// avoid dividing by zero if player hits a colored tile in her first step
					if (_gameStatus.ComboCount == 0) {
						_gameStatus.ComboValueAvg = 0;
					}
					else {
						_gameStatus.ComboValueAvg = _gameStatus.ComboValueAvg /
													_gameStatus.ComboCount;
					}
				}

				_gameStatus.Combo = 0;
			}

			// Landing on the character's own color is fatal. In god mode this is skipped and the
			// hit counts as a normal landing.
			if (tileColorIndex == characterColorIndex && !_isGodMode) {
				_gameStatus.PlayLength =
					Time.unscaledTime - _playTimeStart;

				_gameStatus.Combo = 0;
				_character.ResetComboRoll();
				_character.Die();

				_audio.PlayCharacterExplosion();
				_toneChanger.FadeIn();
				// Brings time back to normal in a quarter second so the explosion plays at full
				// speed.
				SetSpeed(1, 0.25f);

				_board.DestroyCoin();
				_board.EmitSparkles(100,
					_character.transform.position, Color.white);

				_coroutines.StartCoroutine(
					WaitALittleThenNotifyGameOver(TIME_RELOAD));

				_audio.StopMusic();
				OnComboUpdate(_gameStatus);
				// Returning here skips the repaint, the coin placement and the score for the fatal
				// tile.
				return;
			}

			_character.ChangeColor(tileColorIndex,
				_board.GetComboColorIndex(), Color.white);

			_board.PlaceCoin(tile);
			_board.Repaint(tile);

			_gameStatus.CharacterEvent = CharacterEvent.DaveHitGround;
			OnCharacterEvent(_gameStatus);

			_gameStatus.Score++;
			if (_gameStatus.PreviousScore != _gameStatus.Score)
				OnScoreUpdate(_gameStatus);

			OnComboUpdate(_gameStatus);
		}

		private void HandleUntaggedInteraction(GameObject other)
		{
			
		}

		#endregion

		#region game over reload notification

		private IEnumerator WaitALittleThenNotifyGameOver(float delay)
		{
			yield return new WaitForSeconds(delay);
			OnGameOver(_gameStatus);
		}

		#endregion

		#region queries

		public Vector3 GetCharacterPosition()
		{
			return _character.transform.position;
		}

		/// <summary>
		/// Watches for a seven-swipe pattern such as A, A, -A, -A, A, A, -A. Two equal swipes in a
		/// row start the sequence at count 2. After that, each swipe must be the negation of the
		/// previous one when the count is even and equal to it when the count is odd. Any other
		/// swipe resets the count to 1. The first swipe is compared against the zero vector.
		/// </summary>
		private void CheckForHack(Vector3 direction)
		{
			if (_playerProfile.FoundHack) {
				return;
			}

			_oldDirection = _newDirection;
			_newDirection = direction;

			if (!_sequenceStarted) {
				if (_newDirection == _oldDirection) {
					_sequenceStarted = true;
					_sequenceCount++;
				}
			}
			else {
				int opposite = (_sequenceCount % 2 == 0) ? -1 : 1;
				if (_newDirection == _oldDirection * opposite) {
					_sequenceCount++;
				}
				else {
					_sequenceStarted = false;
					_sequenceCount = 1;
				}
			}

			// Reaching exactly 7 unlocks the character and pushes the Hack screen.
			if (_sequenceCount == 7) {
				_playerProfile.UnlockSecretCharacter();
				_screenStack.Push(Screens.Hack, default(ScreenParams));
			}
		}

		#endregion
	}
}
