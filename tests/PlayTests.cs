/*
 * Drives the game end to end through a HostSession started on a prefs file. Each test issues text
 * commands such as taps, swipes, waits, drags, back and quit, then checks the top screen, the text
 * from Show, lines in EngineHost.Printed and the saved PlayerProfile. The static lookups find the
 * live board, character and profile again on every read, so they follow the current world after a
 * new session starts. Start prepares the prefs and the random seed, Play adds the tap on the play
 * button, and Move paints the floor so each landing colour is chosen. Die and ToGameOver build on
 * Move to end a run, and tests that pass one prefs path into two sessions check what survives a
 * quit.
 */
using System.IO;
using System.Linq;
using DiscoDave;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Each read calls Resolve again instead of keeping an instance, so after a restart the tests
    /// see the profile of the running session.
    /// </summary>
    static PlayerProfile Profile => Atlas.AtlasExtensions.Resolve<PlayerProfile>();
    static Board Board => Object.FindObjectOfType<Board>();
    static Character Dave => Object.FindObjectOfType<Character>();
    /// <summary>
    /// Die treats a negative value as the character having no colour yet.
    /// </summary>
    static int Own => Dave.BoardColorIndex;
    static int Combo => Board.GetComboColorIndex();
    /// <summary>
    /// This picks the lowest of the four colour indices that is neither the character's nor the
    /// combo colour. For example, Own 0 and Combo 1 give 2. Removing two values from four leaves at
    /// least two, so First always finds one.
    /// </summary>
    static int Safe => Enumerable.Range(0, 4).First(i => i != Own && i != Combo);

    /// <summary>
    /// A fresh world on the prefs file; the tutorial counts as played unless asked otherwise.
    /// </summary>
    static HostSession Start(BuildConfigType config = BuildConfigType.Release, bool tutorialPlayed = true, string prefs = null)
    {
        // Without a path, each call gets a new temporary file, so tests do not share saved coins,
        // unlocks or highscores.
        prefs = prefs ?? Path.GetTempFileName();
        // A fixed seed makes values drawn from UnityEngine.Random repeat from run to run.
        UnityEngine.Random.InitState(1);
        if (tutorialPlayed)
        {
            // The engine is reset on the same prefs path before the profile is built, so the flag
            // set next is in the prefs that the session then starts on.
            EngineHost.Reset(prefs);
            new PlayerProfile(GameCharacters.DiscoDave.Id).PlayedTutorial = true;
        }
        return HostSession.Start(config, prefs);
    }

    static HostSession Play(BuildConfigType config = BuildConfigType.Release, string prefs = null)
    {
        var session = Start(config, true, prefs);
        // The tutorial counts as played here, so this tap leads straight to Gameplay, as the
        // movement tests expect.
        session.Run("tap PlayButtonHandler");
        return session;
    }

    /// <summary>
    /// Paints the whole floor one colour, then runs the command (a move or a wait of one jump):
    /// its landing is on that colour.
    /// </summary>
    static string Move(HostSession session, int color, string command = "right")
    {
        var board = Board;
        // Every child Tile is painted, so wherever the jump lands it finds the given colour. The
        // returned output ends with the top screen, which the tests check with EndsWith.
        foreach (var tile in board.GetComponentsInChildren<Tile>())
        {
            tile.Paint(color, board.GetColor(color));
        }
        return session.Run(command);
    }

    /// <summary>
    /// Lands on the character's own colour (no coin on the way) and waits for the run's end.
    /// </summary>
    static HostSession Die(HostSession session)
    {
        // A negative Own cannot be painted, so one safe landing is made first to give the
        // character a colour.
        if (Own < 0)
        {
            Move(session, Safe);
        }
        // The coin is removed so the fatal jump collects nothing and leaves coin counts unchanged.
        Board.DestroyCoin();
        Move(session, Own);
        // The 2.5 second wait lets the run's end bring up the next screen, Revive or GameOver,
        // before callers check it.
        session.Wait(2.5f);
        return session;
    }

    static HostSession ToGameOver(HostSession session)
    {
        // Back on the Revive screen declines the revive. The assertion fails the test here if the
        // run ended on any other screen.
        Die(session).Run("back");
        Assert.Equal(Screens.GameOver, session.Top.Id);
        return session;
    }

    /// <summary>
    /// For example, Quoted("_giftCoins", 50) gives _giftCoins="50", the name="value" form that Show
    /// prints.
    /// </summary>
    static string Quoted(string name, object value) => name + "=\"" + value + "\"";

    [Fact]
    public void StartsAtTheMainMenuWithHighscoreAndCoins()
    {
        var session = Start(tutorialPlayed: false);
        Assert.Equal(Screens.MainMenu, session.Top.Id);
        // A new prefs file starts at 99 coins, which later tests count from.
        Assert.Contains("_highScore=\"0\" _coins=\"99\"", session.Show());
    }

    [Fact]
    public void EachMoveLandsOnTheNextTileAndScores()
    {
        var session = Play();
        Assert.Equal(Screens.Gameplay, session.Top.Id);
        Move(session, Safe);
        Move(session, Safe, "up");
        // One move right and one move up end on tile 3,3. Each plain landing adds one point, so
        // the score is 2 and the combo stays 0.
        Assert.Equal("Tile 3,3", Board.GetTile(Dave.transform.position).name);
        Assert.Contains("_score=\"2\" _combo=\"0\"", session.Show());
    }

    [Fact]
    public void ACombosSquareIsAddedAndTheOwnColourEndsTheRun()
    {
        var session = Play();
        // Two combo landings score one point each and raise the combo to 2. The safe landing then
        // adds 1 plus the square of 2, giving 2 + 1 + 4 = 7, and resets the combo.
        Move(session, Combo);
        Move(session, Combo);
        Assert.Contains("_score=\"2\" _combo=\"2\"", session.Show());
        Move(session, Safe);
        Assert.Contains("_score=\"7\" _combo=\"0\"", session.Show());
        Die(session);
        Assert.Equal(Screens.Revive, session.Top.Id);
        // The run has not been revived or declined yet, but 7 is already the saved highscore.
        Assert.Equal(7, Profile.GetHighscore());
    }

    [Fact]
    public void ACollectedCoinIsCountedAndBanked()
    {
        var session = Play();
        Move(session, Safe);
        // The coin is moved under the character's current tile with worldPositionStays false, so
        // the next wait picks it up.
        GameObject.Find("Coin").transform.SetParent(Board.GetTile(Dave.transform.position).transform, false);
        Move(session, Safe, "wait 0.6");
        Assert.Contains("_coins=\"1\"", session.Show());
        ToGameOver(session);
        // The 99 starting coins plus the one collected give 100 banked at game over.
        Assert.Equal(100, Profile.Coins);
        Assert.Contains("_coins=\"100\"", session.Show());
    }

    [Fact]
    public void TheFirstPlayShowsTheTutorialScreensInOrder()
    {
        var session = Start(tutorialPlayed: false);
        Assert.Contains("_tapToPlay=\"TAP TO PLAY\"", session.Show());
        // Each tutorial step is checked through the top screen named at the end of a command's
        // output.
        Assert.EndsWith("top: Tutorial0", session.Run("tap PlayButtonHandler"));
        Assert.EndsWith("top: Tutorial1", Move(session, Safe));
        session.Wait(1);
        Assert.EndsWith("top: Gameplay", Move(session, Safe));
        // The idle wait of one jump, rather than a swipe, brings up the third tutorial screen.
        Assert.EndsWith("top: Tutorial2", Move(session, Safe, "wait 0.6"));
        session.Wait(1);
        Assert.EndsWith("top: Gameplay", Move(session, Safe));
        Move(session, Safe, "wait 0.6");
        // The flag stays false through the last tutorial screen and is set only by the landing
        // that follows.
        Assert.False(Profile.PlayedTutorial);
        Move(session, Safe);
        Assert.True(Profile.PlayedTutorial);
    }

    [Fact]
    public void TheHiddenSwipeSequenceOpensHackAndUnlocksTheSecretCharacter()
    {
        var session = Play();
        // The first six swipes must leave Gameplay on top, and only the seventh opens Hack.
        var sequence = new[] { "right", "right", "left", "left", "right", "right", "left" };
        foreach (var key in sequence.Take(6))
        {
            Assert.EndsWith("top: Gameplay", Move(session, Safe, key));
        }
        Assert.False(Profile.HasUnlockedCharacter(GameCharacters.Hacker.Id));
        Assert.EndsWith("top: Hack", Move(session, Safe, sequence[6]));
        Assert.True(Profile.HasUnlockedCharacter(GameCharacters.Hacker.Id));
        session.Run("tap ResumeButtonHandler");
        Assert.EndsWith("top: Gameplay", Move(session, Safe, "wait 2"));

        // Shown again after it was hidden mid-typing: the whole message is typed and it resumes.
        Profile.FoundHack = false;
        foreach (var key in sequence)
        {
            Move(session, Safe, key);
        }
        // The description's newlines are replaced by spaces to match how the whole typed message
        // appears in Show.
        session.Wait(7);
        Assert.Contains(Quoted("Message", GameCharacters.Hacker.Description.Replace('\n', ' ')), session.Show());
        session.Run("tap ResumeButtonHandler");
        Assert.EndsWith("top: Gameplay", Move(session, Safe, "wait 2"));
    }

    [Fact]
    public void BackOrSuspendPausesAndResumeCountsDownToGameplay()
    {
        var session = Play();
        Move(session, Safe, "back");
        Assert.Equal(Screens.Pause, session.Top.Id);
        // Pausing sets timeScale to 0, and the countdown after resume brings it back to 1.
        Assert.Equal(0, Time.timeScale);
        // At this moment (t + 3) - t is 3.0000002 in floats: the countdown still starts at 3.
        session.Wait(1.8f);
        session.Run("tap _resumeButton");
        Assert.Contains("_countdownText=\"3\"", session.Show());
        // While the countdown runs, the resume handler is not shown, so the tap finds nothing.
        Assert.StartsWith("nothing to tap: ResumeButtonHandler", session.Run("tap ResumeButtonHandler"));
        session.Wait(2);
        Assert.Equal(Screens.Gameplay, session.Top.Id);
        Assert.Equal(1, Time.timeScale);
        // Suspending opens Pause, and resuming the app leaves Pause on top instead of returning to
        // play.
        Assert.EndsWith("top: Pause", session.Run("suspend"));
        Assert.EndsWith("top: Pause", session.Run("resume"));
    }

    [Fact]
    public void AWatchedVideoRevivesTheRunOnce()
    {
        var session = Play();
        Die(session);
        Assert.Equal(Screens.Revive, session.Top.Id);
        session.Run("tap ReviveButtonHandler");
        Assert.Contains(EngineHost.Printed, line => line.Contains("rewarded video watched"));
        Assert.Equal(Screens.Gameplay, session.Top.Id);
        Move(session, Safe);
        Assert.Contains("_score=\"2\"", session.Show());
        // The revive can be used only once in a run, so the second death goes straight to
        // GameOver.
        Die(session);
        Assert.Equal(Screens.GameOver, session.Top.Id);
    }

    [Fact]
    public void GameOverShowsTheRunAndReplayStartsANewOne()
    {
        var session = Play();
        Move(session, Safe);
        Move(session, Safe);
        ToGameOver(session);
        Assert.Contains("_score=\"2\" _highscore=\"2\"", session.Show());
        session.Run("tap ReplayButtonHandler");
        Assert.Equal(Screens.Gameplay, session.Top.Id);
        Assert.Contains("_score=\"0\"", session.Show());
    }

    [Fact]
    public void TheFreeGiftCreditsCoinsThenShowsTheTimeLeft()
    {
        var session = ToGameOver(Play());
        int coins = Profile.Coins;
        session.Run("tap FreeGiftButtonHandler");
        Assert.Equal(Screens.Gift, session.Top.Id);
        int gift = Profile.Coins - coins;
        // The gift is read as the change in banked coins and must lie between 40 and 60 inclusive.
        Assert.InRange(gift, 40, 60);
        session.Wait(3);
        Assert.Contains(Quoted("_giftCoins", gift), session.Show());
        session.Run("tap BackButtonHandler");
        // After the waits, the gift timer reads between 05:59:50 and 05:59:59.
        Assert.Matches("_giftTimeLeft=\"05:59:5\\d\"", session.Show());
    }

    [Fact]
    public void ARewardedVideoCreditsCoinsOncePerTurn()
    {
        var session = ToGameOver(Play());
        int coins = Profile.Coins;
        Assert.Contains("_videoButton=\"+20\"", session.Show());
        session.Run("tap RewardedVideoButtonHandler");
        Assert.Equal(Screens.RewardedVideo, session.Top.Id);
        session.Wait(3);
        session.Run("tap ContinueButtonHandler");
        Assert.Equal(coins + 20, Profile.Coins);
        Assert.DoesNotContain("_videoButton", session.Show());
        // Once the reward is used, its button is gone, so this tap leaves GameOver on top and adds
        // no coins.
        session.Run("tap RewardedVideoButtonHandler");
        Assert.Equal(Screens.GameOver, session.Top.Id);
        Assert.Equal(coins + 20, Profile.Coins);
    }

    [Fact]
    public void AHundredCoinsDrawACharacterThatTheSelectionShowsUnlocked()
    {
        string prefs = Path.GetTempFileName();
        var session = Play(prefs: prefs);
        // Adding one coin to the starting 99 makes 100, which the unlock spends down to 0.
        Profile.AddCoins(1);
        ToGameOver(session);
        session.Run("tap UnlockButtonHandler");
        string shown = session.Show();
        // The drawn character is found by its shown name. Single fails the test unless exactly one
        // character matches.
        var drawn = GameCharacters.All.Single(c => shown.Contains(Quoted("_characterName", c.Name.Replace("\n", " "))));
        Assert.Equal(0, Profile.Coins);
        Assert.True(Profile.HasUnlockedCharacter(drawn.Id));
        session.Run("quit");

        session = Start(prefs: prefs);
        session.Run("tap CharactersButtonHandler");
        // The selection list leaves out the Hacker. Each -400 of drag moves one character along,
        // so index times -400 reaches the drawn one.
        int index = GameCharacters.All.Where(c => c.Id != GameCharacters.Hacker.Id).ToList().IndexOf(drawn);
        session.Run("drag " + index * -400);
        // The count of 2 unlocked is the starting character plus the one drawn.
        Assert.Contains(Quoted("_characterNameText", drawn.Name.Replace("\n", " ")) + " _buttonText=\"PLAY\" _collectionInfoText=\"2/29 UNLOCKED\"", session.Show());
    }

    [Fact]
    public void TheSelectionPromotesBuysAndPlaysCharacters()
    {
        var session = Start();
        session.Run("tap CharactersButtonHandler");
        Assert.Contains("_buttonText=\"PLAY\" _collectionInfoText=\"1/29 UNLOCKED\"", session.Show());
        session.Run("drag -400");
        Assert.Contains("_characterNameText=\"SWIRLY SVEN\" _buttonText=\"UNLOCK\"", session.Show());
        // Unlocking this character prints an Application.OpenURL line and unlocks it without a
        // purchase.
        session.Run("tap ButtonHandler");
        Assert.Contains("Application.OpenURL: market://details?id=com.pelratra.asgardrun", EngineHost.Printed);
        Assert.True(Profile.HasUnlockedCharacter(GameCharacters.Sven.Id));
        Assert.Contains("_buttonText=\"PLAY\"", session.Show());

        session.Run("drag -400");
        Assert.Contains("_characterNameText=\"POLKA POLLY\" _buttonText=\"$0.99\"", session.Show());
        // Without an approved purchase the tap leaves the character locked. After
        // ApproveNextPurchase, the next tap buys it.
        session.Run("tap ButtonHandler");
        Assert.False(Profile.HasUnlockedCharacter(GameCharacters.PolkaPolly.Id));
        StoreStandIn.ApproveNextPurchase();
        session.Run("tap ButtonHandler");
        Assert.True(Profile.HasUnlockedCharacter(GameCharacters.PolkaPolly.Id));
        Assert.Contains("_buttonText=\"PLAY\"", session.Show());

        // PLAY saves the selection and starts a run, and a child of the character object is named
        // after the chosen character.
        Assert.EndsWith("top: Gameplay", session.Run("tap ButtonHandler"));
        Assert.Equal(GameCharacters.PolkaPolly.Id, Profile.SelectedCharacterId);
        Assert.Contains(Dave.transform.Cast<Transform>(), part => part.name.StartsWith("PolkaPolly"));
    }

    [Fact]
    public void TheShopShowsPricesAndRestoresPurchases()
    {
        var session = Start();
        session.Run("tap ShopButtonHandler");
        Assert.Contains("_coinButton=\"$0.99\" _adsButton=\"$0.99\"", session.Show());
        session.Run("tap _restoreButton");
        Assert.Contains("_message=\"PURCHASES RESTORED\"", session.Show());

        // An owned product's button is hidden before its label is set: the shop still configures the rest.
        StoreStandIn.ApproveNextPurchase();
        Assert.DoesNotContain("error:", session.Run("tap _adsButton"));
        // The Show line for the shop panel ends after _coinButton, so the owned ads button is no
        // longer listed.
        Assert.Contains("_shopPanel: _coinButton=\"$0.99\"\n", session.Show());
        Assert.True(GameObject.Find("_purchasedAds").activeInHierarchy);
    }

    [Fact]
    public void ChangingTheLanguageRewritesTheTaggedTexts()
    {
        var session = Start();
        Assert.Contains("Best=\"BEST\"", session.Show());
        session.Run("tap SettingsButtonHandler");
        // Choosing a language returns to MainMenu, and the tagged texts are rewritten there and on
        // later screens.
        Assert.EndsWith("top: MainMenu", session.Run("tap ChangeLanguage fr"));
        Assert.Contains("Best=\"RECORD\"", session.Show());
        session.Run("tap PlayButtonHandler");
        ToGameOver(session);
        Assert.Contains("Title=\"PARTIE TERMINÉE\"", session.Show());
    }

    [Fact]
    public void TestingCheatsGiveGodModeAndTheFpsCounter()
    {
        // The Testing build offers the cheats button at game over.
        var session = ToGameOver(Play(BuildConfigType.Testing));
        session.Run("tap CheatsButtonHandler");
        session.Run("tap GodModeButtonHandler");
        session.Run("tap FPSCounterButtonHandler");
        session.Run("tap BackButtonHandler");
        session.Run("tap ReplayButtonHandler");
        Move(session, Safe);
        // With god mode on, landing on the character's own colour still scores and does not end
        // the run, even after the usual 2.5 second wait.
        Move(session, Own);
        Assert.Contains("_score=\"2\"", session.Show());
        session.Wait(2.5f);
        Assert.Equal(Screens.Gameplay, session.Top.Id);
        // The FPS counter's text is printed first in Show.
        Assert.StartsWith("Scene: _text=\"60\"", session.Show());
    }

    [Fact]
    public void LeaderboardsAndAchievementsAreShownAndReported()
    {
        var session = Start();
        session.Run("tap LeaderboardsButtonHandler");
        session.Run("tap AchievementsHandler");
        Assert.Contains("Social: leaderboards shown", EngineHost.Printed);
        Assert.Contains("Social: achievements shown", EngineHost.Printed);
        session.Run("tap PlayButtonHandler");
        for (int i = 0; i < 5; i++)
        {
            // Each combo landing scores one point, and the fatal landing adds no bonus, so the
            // reported score is 5 and the combo achievement is reported at 100.
            Move(session, Combo);
        }
        Die(session);
        Assert.Equal(new[] { "progress 100 ANDROID_ACHIEVEMENT_ID_COMBO5", "score 5 YOUR_LEADERBOARD_ID" }, Social.Reports);
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void AnInterstitialFollowsEveryFourthGameOverUnlessAdRemovalIsBought(bool buyAdRemoval, int shown)
    {
        // Four game overs give one interstitial. Buying ad removal first means none are shown.
        var session = Start();
        if (buyAdRemoval)
        {
            StoreStandIn.ApproveNextPurchase();
            session.Run("tap RemoveAdsButtonHandler");
        }
        session.Run("tap PlayButtonHandler");
        for (int i = 0; i < 4; i++)
        {
            ToGameOver(session).Run("tap ReplayButtonHandler");
        }
        Assert.Equal(shown, EngineHost.Printed.Count(line => line.Contains("interstitial shown")));
    }

    [Fact]
    public void AnalyticsEventsArePrintedInReleaseOnly()
    {
        // A Testing build prints no Analytics lines. Release prints each screen visit and a stats
        // line on quit.
        Play(BuildConfigType.Testing).Run("quit");
        Assert.DoesNotContain(EngineHost.Printed, line => line.StartsWith("Analytics"));

        Play().Run("quit");
        Assert.Equal(new[]
        {
            "Analytics: ScreenNavigation {screen=MainMenu}",
            "Analytics: ScreenNavigation {screen=Gameplay}",
            "Analytics: ScreenNavigationStats {MainMenu=1, Gameplay=1, Pause=0, GameOver=0, CharacterIAP=0, CharacterUnlock=0, Shop=0, FreeGift=0, RewardedVideo=0}"
        }, EngineHost.Printed.Where(line => line.StartsWith("Analytics: Screen")));
    }

    [Fact]
    public void HighscoreAndCoinsSurviveQuitIntoTheNextSession()
    {
        // The same prefs path is used for both sessions, so the second session loads what the
        // first saved.
        string prefs = Path.GetTempFileName();
        var session = Play(prefs: prefs);
        Move(session, Safe);
        Move(session, Safe);
        ToGameOver(session).Run("tap FreeGiftButtonHandler");
        int coins = Profile.Coins;
        session.Wait(3);
        session.Run("tap BackButtonHandler");
        // This back requests quit. A new session on the same prefs then shows highscore 2 and the
        // coin total including the gift.
        session.Run("back");
        Assert.True(EngineHost.QuitRequested);
        Assert.Contains("_highScore=\"2\" " + Quoted("_coins", coins), Start(prefs: prefs).Show());
    }
}
