/*
 * Boots the game from one behaviour that persists across scene loads. Awake builds the game's
 * services in a fixed order and registers most of them in the Atlas container, and later steps
 * resolve what earlier steps registered, so reordering the Init calls can make a Resolve find
 * nothing. The player profile, screen stack, build config and game are also kept in fields for
 * direct use. After startup the same behaviour turns focus, pause and quit events into saving and
 * pausing, and each frame turns the Escape key into screen-stack moves or quitting.
 * CharacterOffers is the static catalogue that pairs each character with how it is unlocked.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Atlas;
using FENBENOR;
using FENBENOR.IAP;

namespace DiscoDave
{
	public class Main : MonoBehaviour 
	{
		/// <summary>
		/// Assigned in InitAdProviders, and the same object is registered as IAds; RewardedVideos
		/// and InterstitialAds receive it through Resolve, not through this field.
		/// </summary>
		static IAds Ads;

		[SerializeField] MainMenuScreen _mainMenuPanel;
		[SerializeField] GameplayScreen _gameplayPanel;
		[SerializeField] PauseScreen _pausePanel;
		[SerializeField] HackScreen _hackPanel;
		[SerializeField] GameOverScreen _gameOverPanel;
		[SerializeField] ReviveScreen _revivePanel;
		[SerializeField] CharacterIAPScreen _characterSelectionScreen;
		[SerializeField] CharacterUnlockScreen _loterryPanel;
		[SerializeField] ShopScreen _shopPanel;
		[SerializeField] GiftScreen _giftPanel;
		[SerializeField] CheatsScreen _cheatsPanel;
		[SerializeField] RewardedVideoScreen _rewardedVideoPanel;
		[SerializeField] LocalizationScreen _localizationPanel;
		[SerializeField] TutorialControlsScreen _tutorialControlsPanel;
		[SerializeField] TutorialColorsScreen _turorialColorsPanel;
		[SerializeField] TutorialCombosScreen _tutorialCombosPanel;

		[SerializeField] GameObject _boardPrefab;
		[SerializeField] GameObject _characterPrefab;
		[SerializeField] GameObject _sceneParent;

		[SerializeField] DiscoAudio _discoAudio;
		[SerializeField] DiscoEnvironment _environment;
		[SerializeField] FPSCounter _fpsCounter;
		/// <summary>
		/// Picks the BuildConfig through BuildConfigChooser, and on its own decides whether Game
		/// may cheat: only the Testing type allows it. This is separate from the EnableCheats flag
		/// that drives the game-over panel.
		/// </summary>
		[SerializeField] BuildConfigType _buildConfigType;
		[SerializeField] TextLocalizerTag[] _allTextsToLocalize;

		PlayerProfile _playerProfile;
		ScreenStack _screenStack;
		NavigationAnalytics _navigationAnalytics;
		BuildConfig _buildConfig;
		Game _game;
		/// <summary>
		/// Handed to AndroidLeaderboards in InitLeaderboards; the store link below goes to RateUs,
		/// and the ad ids go to the video providers.
		/// </summary>
		string leaderboardID = "YOUR_LEADERBOARD_ID";
		string rateUsURL = "market://details?id=com.seldetra.discodave";
		string adColonyAppId = "YOUR_ADCOLONY_APP_ID";
		string adColonyZoneId = "YOUR_ADCOLONY_ZONE_ID";
		string vungleAppId = "YOUR_VUNGLE_APP_ID";
		string vungleReportingApiId = "YOUR_VUNGLE_REPORTING_API_ID";

		/// <summary>
		/// Set by a field initializer, so it already exists when InitShop passes it to the Shop
		/// during Awake.
		/// </summary>
		IPurchaseRestorer PurchaseRestorer = new AndroidPurchaseRestorer();

		static FENBENOR.ILogger logger = new ConsoleLogger();

		/// <summary>
		/// The call order is a dependency chain. The container comes first. The build config comes
		/// before anything that reads a flag. Coroutines, Shop, ads, SocialLogin, profile, audio
		/// and game each come before the steps that resolve them. Screens are pushed only once
		/// every service exists.
		/// </summary>
		void Awake()
		{
			// Keeps this object alive across scene loads, together with the components taken from
			// it by GetComponent and the coroutine helper built from this behaviour.
			DontDestroyOnLoad(gameObject);
			// Installs one container as IoC container, injector and service locator, so every
			// later RegisterSingleton and Resolve goes through it.
			InitAtlas();
			InitAppSettings();
			InitGameConfig();
			InitAnalytics();
			InitCoroutines();
			InitShop();
			InitAdProviders();
			// Registers the SocialLogin that InitAchievements resolves on the next line, and that
			// the focus and quit handlers resolve later.
			InitLeaderboards();
			InitAchievements();
			InitPlayerProfile();
			InitGameData();
			InitAudio();
			InitLocalization();
			InitGame();
			InitEnvironment();
			InitScreenStack();
			InitTutorial();
			InitCharacterUnlocker();
			InitFreeGifter();
			InitRewardedVideos();
			InitRateUs();
			InitInterstitials();
			InitFPSCounter();
			// Calls Init on each registered screen, then pushes the scene and then the main menu,
			// so the menu ends up on top.
			InitScreens();
			InitCheatsStatus();
			// Subscribes to purchases only after the Shop, the CharacterUnlocker and the analytics
			// service are all registered.
			MonitorPurchases();
			PlayMusic();
		}

		void Start()
		{
			// Starts the push-notification SDK once, with a callback for when the user opens a
			// notification.
			OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER")
				.HandleNotificationOpened(HandleNotificationOpened)
				.EndInit();
		}
		static void HandleNotificationOpened(OSNotificationOpenedResult result)
		{

		}

		void InitLocalization()
		{
			var localizationSystem = SmartLocalization.LanguageManager.Instance;
			localizationSystem.ChangeLanguage("en-US");
			// The language is set to en-US before the scene texts are localized, so the first pass
			// renders in that language. The localizer and the scene text localizer are then shared
			// as singletons.
			var localizer = new SmrtLocalizer(localizationSystem);
			var textLocalizer = TextLocalizer.SceneTextLocalizer();
			textLocalizer.Localize(localizer);
			AtlasExtensions.RegisterSingleton<ILocalizer>(localizer);
			AtlasExtensions.RegisterSingleton<TextLocalizer>(textLocalizer);
		}

		void InitRewardedVideos()
		{
			IAds ads = AtlasExtensions.Resolve<IAds>();
			// The coin reward for a watched video comes from the build config, and coins are
			// credited to the shared player profile.
			var rewardedVideos = new RewardedVideos(ads, _playerProfile, _buildConfig.RewardedVideoCoins);
			AtlasExtensions.RegisterSingleton<RewardedVideos>(rewardedVideos);
		}

		void InitFPSCounter()
		{
			AtlasExtensions.RegisterSingleton<FPSCounter>(_fpsCounter);
		}

		void InitCheatsStatus()
		{
			// Shows or hides the cheats entry on the game-over panel according to EnableCheats in
			// the build config.
			_gameOverPanel.ChangeCheatsVisibility(_buildConfig.EnableCheats);
		}


		void MonitorScreenStack()
		{
			IAnalytics analytics = AtlasExtensions.Resolve<IAnalytics>();
			// Called from InitScreenStack, after InitAnalytics has registered IAnalytics. The
			// object built here is used at quit to log the session.
			_navigationAnalytics = new NavigationAnalytics(_screenStack, analytics);
		}
		void InitGameConfig()
		{
			_buildConfig = BuildConfigChooser.Config(_buildConfigType);
		}
		void InitInterstitials()
		{
			IAds ads = AtlasExtensions.Resolve<IAds>();
			Shop shop = AtlasExtensions.Resolve<Shop>();
			// The number of interstitials to skip comes from the build config; the Shop is passed
			// in along with the ads and the profile.
			var inter = new InterstitialAds(ads, shop, _playerProfile, _buildConfig.InterstitialSkips);
			AtlasExtensions.RegisterSingleton<InterstitialAds>(inter);
		}


		void PlayMusic()
		{
			DiscoAudio audio = AtlasExtensions.Resolve<DiscoAudio>();
			audio.PlayMenuMusic(0); 
		}

		void InitAppSettings()
		{
			// Stops the device screen from dimming while the game runs, and stops the app from
			// running while it is not in focus.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			Application.runInBackground = false; 
		}

		void MonitorPurchases()
		{
			Shop shop = AtlasExtensions.Resolve<Shop>();
			CharacterUnlocker characterUnlocker = AtlasExtensions.Resolve<CharacterUnlocker>();
			// The as-cast is null unless analytics are enabled. The delegate below touches it only
			// when EnableAnalytics is true, which is the same case in which InitAnalytics
			// registers a UnityAnalytics.
			UnityAnalytics unityAnalytics = AtlasExtensions.Resolve<IAnalytics>() as UnityAnalytics;
			var achievements = AtlasExtensions.Resolve<IAchievements>();
			Action<string> logPurchase = delegate (string productId)
			{
				if (_buildConfig.EnableAnalytics)
				{
                    ShopProduct product = shop.GetProduct(productId);
                    unityAnalytics.LogTransaction(productId, product.CurrencyAmount, product.CurrencyCode);
				}
			};
			// On each purchase the product is recorded on the profile, any character tied to it is
			// unlocked, and then the transaction is logged.
			shop.OnProductPurchased += delegate (string productId)
			{
				_playerProfile.BoughtProduct(productId);
				characterUnlocker.IAPUnlock(productId);
				logPurchase(productId);
			};
		}

		void OnApplicationQuit()
		{
			// Saves first so that progress is stored before the session log and the sign-in check
			// run.
			_playerProfile.Save();
			_navigationAnalytics.LogSession();
			UpdateSocialLoginPreference();
			Resources.UnloadUnusedAssets();
		}

		void OnApplicationFocus(bool focused)
			{
			// Losing focus counts as suspending. Regaining focus or resuming only rechecks
			// sign-in, because HandleSuspension always ends with that check.
			HandleSuspension (!focused);
			}

		void OnApplicationPause(bool paused)
			{
			HandleSuspension (paused);
			}

		void HandleSuspension(bool suspending)
			{
			if (suspending)
				{
				Suspend ();
				}
			UpdateSocialLoginPreference ();
			}
		void UpdateSocialLoginPreference()
		{
			SocialLogin login = AtlasExtensions.Resolve<SocialLogin>();
			login.CheckSignedIn();
		}
		/// <summary>
		/// Saves the profile, then protects a running game. If the pause screen is on top, its
		/// resume countdown is cancelled. If gameplay is on top, the pause screen is pushed. The
		/// Pause check runs first and reads the same top, so a newly pushed pause is left as it is.
		/// </summary>
		void Suspend()
		{
			_playerProfile.Save();

			ScreenData top = _screenStack.Top();

			if (top.Id.Equals(Screens.Pause))
				{
				var pauser = top.Screen as PauseScreen;
				pauser.CancelResuming();
				}
			if (top.Id.Equals(Screens.Gameplay))
				{
				_screenStack.Push(Screens.Pause, new ScreenParams());
				}
		}

		void InitRateUs()
		{
			var rateUs = new global::FENBENOR.RateUs(rateUsURL);
			AtlasExtensions.RegisterSingleton<DiscoRateUs>(new DiscoRateUs(rateUs, _playerProfile, _buildConfig.RateUsMinScore));
		}

		void InitAnalytics()
		{
			var deviceInfo = new AndroidNoPermissionDeviceInfo();
			string deviceId = deviceInfo.DeviceId();
			// Analytics are real only when the build config enables them; otherwise a no-op
			// implementation fills the same IAnalytics slot.
			IAnalytics analytics = _buildConfig.EnableAnalytics ? new UnityAnalytics(deviceId) : new EmptyAnalytics();
			AtlasExtensions.RegisterSingleton<IAnalytics>(analytics);
		}

			
		void InitCharacterUnlocker()
			{
			Shop Shop = AtlasExtensions.Resolve<Shop>();
			// Built from the Shop, the profile, the IAP offer list and the full character list.
			var characterUnlocker = new CharacterUnlocker(Shop, _playerProfile, CharacterOffers.IAPs, GameCharacters.All);
			AtlasExtensions.RegisterSingleton<CharacterUnlocker>(characterUnlocker);
			}

		void InitFreeGifter()
		{
			// The unlock time comes from the build config; the two literal numbers are passed
			// through as they stand.
			var gifter = new FreeGifter(_playerProfile, _buildConfig.FreeGiftUnlockTime, 40, 60);
			AtlasExtensions.RegisterSingleton<FreeGifter>(gifter);
		}

		void InitScreens()
		{
			foreach(var screen in _screenStack.Screens())
			{
				screen.Init();
			}
			_screenStack.Push(Screens.Scene, new ScreenParams());
			_screenStack.Push(Screens.MainMenu, new ScreenParams());
		}
		void InitGameData()
			{
			var gameData = new GameData(GameCharacters.All, _characterPrefab.GetComponent<Character>());
			AtlasExtensions.RegisterSingleton<GameData>(gameData);
			}

		void InitAtlas()
		{
			var iocContainer = new AtlasIoCContainer();
			AtlasExtensions.SetIocContainer(iocContainer);
			AtlasExtensions.SetDependencyInjector(iocContainer);
			AtlasExtensions.SetServiceLocator(iocContainer);
		}

		void InitAudio()
		{
			AtlasExtensions.RegisterSingleton<DiscoAudio>(_discoAudio);
		}

		void InitGame()
		{
			var boardObject = Instantiate(_boardPrefab);
			Board board = boardObject.GetComponent<Board>();
			DiscoAudio audio = AtlasExtensions.Resolve<DiscoAudio>();
			Coroutines routines = AtlasExtensions.Resolve<Coroutines>();
			// Cheating depends on the selected build type itself, not on the EnableCheats flag of
			// the resolved config.
			bool canCheat = _buildConfigType == BuildConfigType.Testing;
			_game = new Game(board, routines, audio, canCheat);
			AtlasExtensions.RegisterSingleton<Game>(_game);
		}

		void InitEnvironment()
		{
			AtlasExtensions.RegisterSingleton<DiscoEnvironment>(_environment);
		}

		void InitPlayerProfile()
		{
			// The default character is unlocked again after any Clear, so even a wiped profile
			// keeps one playable character.
			_playerProfile = new PlayerProfile(GameCharacters.DiscoDave.Id);
			if (_buildConfig.ClearPlayerProfileOnStart)
			{
				_playerProfile.Clear();
			}
			_playerProfile.UnlockCharacter(GameCharacters.DiscoDave.Id);
			AtlasExtensions.RegisterSingleton<PlayerProfile>(_playerProfile);
		}

		void InitTutorial()
		{
			// A player who has already played the tutorial gets EmptyTutorial, so anything that
			// resolves ITutorial always gets an object.
			if (!_playerProfile.PlayedTutorial)
			{
				Coroutines routines = AtlasExtensions.Resolve<Coroutines>();
				var tutorial = new DiscoTutorial(_game, _playerProfile, _screenStack, routines);
				AtlasExtensions.RegisterSingleton<ITutorial>(tutorial);
			}
			else
			{ 
				AtlasExtensions.RegisterSingleton<ITutorial>(new EmptyTutorial());
			}
		}

	

		void InitCoroutines()
		{
			AtlasExtensions.RegisterSingleton<Coroutines>(new Coroutines(this));
		}

		void InitScreenStack()
		{
			Coroutines routines = AtlasExtensions.Resolve<Coroutines>();
			// The four ScreenProperties are the four combinations of the two flags. Each screen
			// below is given one of them.
			var onTopOpaque = new ScreenProperties(true, false);
			var onTopTransparent = new ScreenProperties(false, false);
			var onTopOpaquePopUp = new ScreenProperties(true, true);
			var onTopTransparentPopUp = new ScreenProperties(false, true);

			// Holds 17 entries, indices 0 to 16. A new screen needs a bigger size and a new index.
			ScreenData[] screens = new ScreenData[17];
			screens[0] = new ScreenData(Screens.Scene, new SceneScreen(_sceneParent), onTopOpaque);
			screens[1] = new ScreenData(Screens.MainMenu, _mainMenuPanel, onTopTransparent);
			screens[2] = new ScreenData(Screens.Gameplay, _gameplayPanel, onTopTransparent);
			screens[3] = new ScreenData(Screens.Pause, _pausePanel, onTopTransparent);
			screens[4] = new ScreenData(Screens.Hack, _hackPanel, onTopTransparent);
			screens[5] = new ScreenData(Screens.GameOver, _gameOverPanel, onTopTransparent);
			screens[6] = new ScreenData(Screens.Revive, _revivePanel, onTopTransparent);
			screens[7] = new ScreenData(Screens.TutorialControls, _tutorialControlsPanel, onTopTransparent);
			screens[8]= new ScreenData(Screens.TutorialRules, _turorialColorsPanel, onTopTransparent);
			screens[9] = new ScreenData(Screens.TutorialCombos, _tutorialCombosPanel, onTopTransparent);
			screens[10] = new ScreenData(Screens.CharacterIAP, _characterSelectionScreen, onTopTransparentPopUp);
			screens[11] = new ScreenData(Screens.CharacterUnlock, _loterryPanel, onTopTransparentPopUp);
			screens[12] = new ScreenData(Screens.Shop, _shopPanel, onTopTransparentPopUp);
			screens[13] = new ScreenData(Screens.Cheats, _cheatsPanel, onTopTransparentPopUp);
			screens[14] = new ScreenData(Screens.Gift, _giftPanel, onTopTransparentPopUp);
			screens[15] = new ScreenData(Screens.RewardedVideo, _rewardedVideoPanel, onTopOpaque);
			screens[16] = new ScreenData(Screens.Localization, _localizationPanel, onTopTransparentPopUp);

			_screenStack = new ScreenStack(screens, routines);
			AtlasExtensions.RegisterSingleton<ScreenStack>(_screenStack);
			// Runs here because it needs the stack that was just built.
			MonitorScreenStack();
		}

		void InitAdProviders()
		{
			MainThreadDispatcher mainThreadDispatcher = GetComponent<MainThreadDispatcher>();
			AppLovinListener applovinListener = GetComponent<AppLovinListener>();

			string applovinInterAndVideoKey = "YOUR_APPLOVIN_SDK_KEY";
			// One object serves both as an interstitial provider and as a video provider, so it
			// appears in both arrays.
			var applovinInterstitialAndVideoAd = new AppLovinInterstitialAndVideoAds(applovinInterAndVideoKey, applovinListener);

			IInterstitialAdProvider[] interstitials = new IInterstitialAdProvider[3]
			{
				new ChartboostInterstitialAds(),
				new AdmobInterstitialAds("YOUR_ADMOB_INTERSTITIAL_UNIT_ID"),
				applovinInterstitialAndVideoAd
			};

			IVideoAdProvider[] videos = new IVideoAdProvider[6]
			{
				new ChartboostVideoAds (),
				new AdmobVideoAds ("YOUR_ADMOB_VIDEO_UNIT_ID", mainThreadDispatcher),
				new AdColonyVideoAds(adColonyAppId, adColonyZoneId),
				new VungleVideoAds(vungleAppId, string.Empty),
				new UnityVideoAds("YOUR_UNITY_ADS_GAME_ID", !_buildConfig.EnableAds),
				applovinInterstitialAndVideoAd
			};

			Ads = new Ads(interstitials, videos);
			AtlasExtensions.RegisterSingleton<IAds>(Ads);
		}

		void InitLeaderboards()
		{
			var socialLogin = new SocialLogin();
			// Authentication is started before the leaderboards receive this login object.
			socialLogin.TryAuthenticate();
			var leaderboards = new AndroidLeaderboards(socialLogin, leaderboardID, logger);
			AtlasExtensions.RegisterSingleton<ILeaderboards>(leaderboards);
			AtlasExtensions.RegisterSingleton<SocialLogin>(socialLogin);
		}

		void InitAchievements()
		{
			var socialLogin = AtlasExtensions.Resolve<SocialLogin>();
			var achievements = new AndroidAchievements(socialLogin);
			AtlasExtensions.RegisterSingleton<IAchievements>(achievements);
		}

		void InitShop()
		{
			// Purchases go through an EmptyReceiptValidator, along with the catalogue built from
			// IAPs.All, the restorer and the logger.
			EmptyReceiptValidator receiptValidator = new EmptyReceiptValidator();
			ShopProducts shopProducts = new ShopProducts(IAPs.All);
			Shop shop = new Shop(shopProducts, receiptValidator, PurchaseRestorer, logger);
			AtlasExtensions.RegisterSingleton<Shop>(shop);
		}
		void Update()
		{
			HandleBackButton();
		}

		/// <summary>
		/// Every check reads the top that was captured before any push or pop. So pressing Escape
		/// in gameplay pushes the pause screen but does not also start resuming, and the pop and
		/// quit decisions use the properties and id of the screen that was on top.
		/// </summary>
		void HandleBackButton()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				ScreenData top = _screenStack.Top();

				if (top.Id.Equals(Screens.Revive))
				{
					_revivePanel.CancelButtonHandler();
				}

				if (top.Id.Equals(Screens.Gameplay))
				{
					_screenStack.Push(Screens.Pause, new ScreenParams());
				}

				if (top.Id.Equals(Screens.Pause))
				{
					var pauseScreen = top.Screen as PauseScreen;
					if (pauseScreen.Resuming())
					{
						pauseScreen.CancelResuming();
					}
					else
					{
						pauseScreen.StartResuming();
					}
				}

				bool handlesBackButton = top.Properties.HandlesBackButton;

				if (handlesBackButton)
				{
					// Pops only when the captured top screen's properties say it handles the back
					// button.
					_screenStack.Pop();
				}

                // Escape on the game-over screen or the main menu quits, after any pop above has
                // run.
                bool quitting = top.Id.Equals(Screens.GameOver) || top.Id.Equals(Screens.MainMenu);
				if (quitting)
				{
					Application.Quit();
				}
			}
		}
	}


    /// <summary>
    /// Each character is paired with how it is unlocked. Of the 28 entries, 27 are bought through
    /// an IAP product and Sven is unlocked through a cross-promotion link.
    /// </summary>
    public static class CharacterOffers
    {
        private static string AsgardRunStoreURL = "market://details?id=com.pelratra.asgardrun";
        /// <summary>
        /// Pairs the empty character with the empty product.
        /// </summary>
        public static CharacterOffer Empty = new CharacterOffer(GameCharacters.Empty, DiscoDave.IAPs.Empty);
        /// <summary>
        /// The namespace-qualified DiscoDave.IAPs is needed here because, inside this class, the
        /// plain name IAPs means this array.
        /// </summary>
        public static CharacterOffer[] IAPs = new CharacterOffer[]
        {
            new CharacterOffer (GameCharacters.AmazonWarrior,   new UnlockInfo(DiscoDave.IAPs.AmazonWarrior)),
            new CharacterOffer (GameCharacters.Cleopatria,      new UnlockInfo(DiscoDave.IAPs.Cleopatria)),
            new CharacterOffer (GameCharacters.CopterGupta,     new UnlockInfo(DiscoDave.IAPs.CopterGupta)),
            new CharacterOffer (GameCharacters.Dafin,           new UnlockInfo(DiscoDave.IAPs.Dafin)),
            new CharacterOffer (GameCharacters.Flamingo,        new UnlockInfo(DiscoDave.IAPs.Flamingo)),
            new CharacterOffer (GameCharacters.FunkyFrank,      new UnlockInfo(DiscoDave.IAPs.FunkyFrank)),
            new CharacterOffer (GameCharacters.Lion,            new UnlockInfo(DiscoDave.IAPs.Lion)),
            new CharacterOffer (GameCharacters.MercurialFreddie,new UnlockInfo(DiscoDave.IAPs.MercurialFreddie)),
            new CharacterOffer (GameCharacters.Picard,          new UnlockInfo(DiscoDave.IAPs.Picard)),
            new CharacterOffer (GameCharacters.Dino,            new UnlockInfo(DiscoDave.IAPs.Dino)),
            new CharacterOffer (GameCharacters.PunkRockPenny,   new UnlockInfo(DiscoDave.IAPs.PunkRockPenny)),
            new CharacterOffer (GameCharacters.ProperLady,      new UnlockInfo(DiscoDave.IAPs.ProperLady)),
            new CharacterOffer (GameCharacters.Penguin,         new UnlockInfo(DiscoDave.IAPs.Penguin)),
            new CharacterOffer (GameCharacters.Skeleton,        new UnlockInfo(DiscoDave.IAPs.Skeleton)),
            new CharacterOffer (GameCharacters.TinaTurntable,   new UnlockInfo(DiscoDave.IAPs.TinaTurntable)),
            new CharacterOffer (GameCharacters.Wizzard,         new UnlockInfo(DiscoDave.IAPs.Wizzard)),
            new CharacterOffer (GameCharacters.UndeadPunk,      new UnlockInfo(DiscoDave.IAPs.UndeadPunk)),
            new CharacterOffer (GameCharacters.Witch,           new UnlockInfo(DiscoDave.IAPs.Witch)),
            new CharacterOffer (GameCharacters.Skrixell,        new UnlockInfo(DiscoDave.IAPs.Skrixell)),
            new CharacterOffer (GameCharacters.TechnoViking,    new UnlockInfo(DiscoDave.IAPs.TechnoViking)),
            new CharacterOffer (GameCharacters.Sven,            new UnlockInfo(new CrossPromotion(AsgardRunStoreURL))),
            new CharacterOffer (GameCharacters.FootballPlayer,  new UnlockInfo(DiscoDave.IAPs.FootballPlayer)),
            new CharacterOffer (GameCharacters.NimbleNinja,     new UnlockInfo(DiscoDave.IAPs.NimbleNinja)),
            new CharacterOffer (GameCharacters.PolkaPolly,      new UnlockInfo(DiscoDave.IAPs.PolkaPolly)),
            new CharacterOffer (GameCharacters.IanTavoltra,     new UnlockInfo(DiscoDave.IAPs.IanTavoltra)),
            new CharacterOffer (GameCharacters.DarrelBarrel,    new UnlockInfo(DiscoDave.IAPs.DarrelBarrel)),
            new CharacterOffer (GameCharacters.SoldierMan,      new UnlockInfo(DiscoDave.IAPs.SoldierMan)),
            new CharacterOffer (GameCharacters.RoyalGuard,      new UnlockInfo(DiscoDave.IAPs.RoyalGuard))
        };   
    }
}
