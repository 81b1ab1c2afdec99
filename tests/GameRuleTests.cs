using System.Collections.Generic;
using System.IO;
using System.Linq;
using Atlas;
using DiscoDave;
using UnityEngine;
using Xunit;

public class GameRuleTests
{
    /// <summary>
    /// Board and Dave search the scene on every access, so after a new Start they find that
    /// session's objects rather than ones left from an earlier test.
    /// </summary>
    static T Resolve<T>() where T : class => AtlasExtensions.Resolve<T>();
    static Board Board => Object.FindObjectOfType<Board>();
    static Character Dave => Object.FindObjectOfType<Character>();

    /// <summary>
    /// The generator is seeded with 1 before every start, so colour and coin draws repeat from run
    /// to run; without a prefs path a new temp file is used, which carries no saved state from
    /// earlier tests.
    /// </summary>
    static HostSession Start(string prefs = null)
    {
        UnityEngine.Random.InitState(1);
        return HostSession.Start(BuildConfigType.Release, prefs ?? Path.GetTempFileName());
    }

    /// <summary>A game started by a player who has played the tutorial, so no tutorial screen pauses it.</summary>
    static HostSession Play(List<long> scores)
    {
        // The profile is written against the same prefs file the session then starts from; that
        // ordering is what lets the game begin without stopping on a tutorial screen.
        string prefs = Path.GetTempFileName();
        EngineHost.Reset(prefs);
        new PlayerProfile(GameCharacters.DiscoDave.Id).PlayedTutorial = true;
        var session = Start(prefs);
        // Every score raised is appended in order, so the tests can compare whole sequences rather
        // than only the final value.
        Resolve<Game>().OnScoreUpdate += s => scores.Add(s.Score);
        session.Run("tap PlayButtonHandler");
        return session;
    }

    /// <summary>Paints the tile under the airborne character, then lets it land there once.</summary>
    static void Land(HostSession session, int color)
    {
        // GetTile looks up the tile under the character's current position, and the paint must
        // happen before the wait; MoveTime is long enough for exactly one landing.
        Board.GetTile(Dave.transform.position).Paint(color, Board.GetColor(color));
        session.Wait(HostSession.MoveTime);
    }

    /// <summary>
    /// Gives the lowest index from 0 to 3 that is not excluded: Other(2, 0) gives 1. First throws
    /// if all four are excluded.
    /// </summary>
    static int Other(params int[] not) => Enumerable.Range(0, 4).First(i => !not.Contains(i));

    [Fact]
    public void LandingsScoreOneAndEndedCombosAddTheirSquareButTheFatalLandingNothing()
    {
        var scores = new List<long>();
        var session = Play(scores);
        var last = default(GameStatus);
        Resolve<Game>().OnComboUpdate += s => last = s;

        // Three combo-colour landings score 1, 2 and 3, one point each.
        for (int i = 0; i < 3; i++)
        {
            Land(session, Board.GetComboColorIndex());
        }
        // Landing on a colour that is neither the combo colour nor the character's own colour ends
        // the combo of 3: it adds 3 squared plus the landing's point, so 3 + 9 + 1 = 13.
        Land(session, Other(Board.GetComboColorIndex(), Dave.BoardColorIndex));
        Assert.Equal(3, last.ComboValueMax);
        for (int i = 0; i < 2; i++)
        {
            Land(session, Board.GetComboColorIndex());
        }
        Land(session, Other(Board.GetComboColorIndex(), Dave.BoardColorIndex));
        // Landing on the character's own colour is fatal and raises no score, so the sequence ends
        // at 20.
        Land(session, Dave.BoardColorIndex);

        // After the second combo of 2 the scores run 14, 15, then 15 + 2 squared + 1 = 20.
        Assert.Equal(new long[] { 1, 2, 3, 3 + 9 + 1, 14, 15, 15 + 4 + 1 }, scores);
        Assert.Equal(20, last.Score);
        Assert.Equal(0, last.Combo);
        Assert.Equal(2, last.ComboCount);
        Assert.Equal(3, last.ComboValueMax);
        // Two combos of 3 and 2 give an average of 5 / 2, which integer division makes 2.
        Assert.Equal((3 + 2) / 2, last.ComboValueAvg);
    }

    [Fact]
    public void SameColourLandingEndsTheRunUnlessInGodMode()
    {
        var scores = new List<long>();
        var session = Play(scores);
        var game = Resolve<Game>();
        var last = default(GameStatus);
        game.OnComboUpdate += s => last = s;
        int color = Board.GetComboColorIndex();

        // The first landing on the combo colour scores 1.
        Land(session, color);
        game.ToggleGodMode();
        // In god mode landing again on the same colour scores 2 and leaves the character enabled.
        Land(session, color);
        Assert.True(Dave.enabled);
        Assert.Equal(new long[] { 1, 2 }, scores);

        game.ToggleGodMode();
        // With god mode off the same landing disables the character, adds no score and raises a
        // status whose average is 0.
        Land(session, color);
        Assert.False(Dave.enabled);
        Assert.Equal(new long[] { 1, 2 }, scores);
        Assert.Equal(0, last.ComboValueAvg);
        Assert.Equal(Screens.Gameplay, session.Top.Id);
        // Game over stays on the gameplay screen until 2.5 seconds have passed, then the revive
        // screen is pushed; the profile keeps the last score of 2.
        session.Wait(2.5f);
        Assert.Equal(Screens.Revive, session.Top.Id);
        Assert.Equal(2, Resolve<PlayerProfile>().GetScore());
    }

    [Fact]
    public void ArrowKeysMoveTheCharacterAlongTheBoardAndTheEdgeKeepsIt()
    {
        var session = Play(new List<long>());
        // God mode keeps landings from ending the run while the keys move the character around.
        Resolve<Game>().ToggleGodMode();
        Vector3 centre = Board.transform.position;

        // One key press moves the character one unit along the board's z axis.
        session.Run("up");
        Assert.Equal(centre.z + 1, Dave.transform.position.z, 3);
        // Four more right and up pairs would reach four units further, but the position stops at
        // two units from the centre on both axes.
        for (int i = 0; i < 4; i++)
        {
            session.Run("right");
            session.Run("up");
        }
        Assert.Equal(centre.x + 2, Dave.transform.position.x, 3);
        Assert.Equal(centre.z + 2, Dave.transform.position.z, 3);
        session.Run("left");
        session.Run("down");
        // From the edge one left and one down step back by one unit each, to centre + 1.
        Assert.Equal(centre.x + 1, Dave.transform.position.x, 3);
        Assert.Equal(centre.z + 1, Dave.transform.position.z, 3);
    }

    [Fact]
    public void KeysGiveOneNewSwipeEachAndMapToBoardAxes()
    {
        EngineHost.Reset(Path.GetTempFileName());
        var keys = new KeyboardSwipe(new IdSource());
        var board = new BoardSwipeSource(0f);
        // Keys pressed before a frame are read by the next Update of the keyboard source.
        Swipe Press(params KeyCode[] pressed)
        {
            foreach (var key in pressed)
            {
                EngineHost.PressKey(key);
            }
            EngineHost.Frame(HostSession.FrameTime);
            return keys.Update();
        }

        var none = Press();
        Assert.False(none.HasValue);
        Assert.False(board.Update(none).HasValue);
        // With right and left pressed in the same frame the swipe is left.
        var left = Press(KeyCode.RightArrow, KeyCode.LeftArrow);
        Assert.Equal(Vector3.left, left.Direction);
        Assert.Equal(Vector3.left, board.Update(left).Direction);
        // Feeding the same swipe again gives no direction: the board source turns each swipe id
        // into a direction once.
        Assert.False(board.Update(left).HasValue);
        var up = Press(KeyCode.UpArrow);
        // Each new key press gets the next id, one above the previous swipe's.
        Assert.Equal(left.Id + 1, up.Id);
        Assert.Equal(Vector3.forward, board.Update(up).Direction);
        Assert.Equal(Vector3.back, board.Update(Press(KeyCode.DownArrow)).Direction);
        Assert.Equal(Vector3.right, board.Update(Press(KeyCode.RightArrow)).Direction);
    }

    [Fact]
    public void MouseDragsCountPastTheThresholdOncePerPress()
    {
        EngineHost.Reset(Path.GetTempFileName());
        // The threshold 0.1 is scaled by Screen.dpi: 0.1 × 420 = 42 pixels of drag.
        var mouse = MouseSwipe.ResolutionIndependent(new IdSource(), 0.1f);
        var board = new BoardSwipeSource(0f);
        var from = new Vector3(500, 900, 0);
        Swipe Drag(float dx, float dy, bool held = true)
        {
            EngineHost.SetMouse(held, from + new Vector3(dx, dy, 0));
            EngineHost.Frame(HostSession.FrameTime);
            return mouse.Update();
        }

        var press = Drag(0, 0);
        Assert.False(press.HasValue);
        // A drag of 41 pixels stays under the 42-pixel threshold and gives no swipe.
        Assert.False(Drag(0.1f * Screen.dpi - 1, 0).HasValue);
        var drag = Drag(0.1f * Screen.dpi + 1, -10);
        Assert.True(drag.HasValue);
        Assert.Equal(press.Id, drag.Id);
        Assert.Equal(Vector3.right, board.Update(drag).Direction);
        // A longer drag during the same press keeps the same id, so the board gives no second
        // direction; releasing gives no swipe at all.
        Assert.False(board.Update(Drag(200, -10)).HasValue);
        Assert.False(Drag(200, -10, false).HasValue);

        // A new press starts a new swipe one id higher; the drag of (30, −100) is mostly downward,
        // so it maps to back.
        Drag(0, 0);
        var down = Drag(30, -100);
        Assert.Equal(press.Id + 1, down.Id);
        Assert.Equal(Vector3.back, board.Update(down).Direction);
    }

    [Fact]
    public void DiagonalSwipesCountAsVerticalAndTheTiltTurnsThem()
    {
        var diagonal = new Swipe { HasValue = true, Id = 1, Direction = new Vector3(-1, -1, 0) };
        // The diagonal (−1, −1) has equal parts on both axes and is taken as vertical, which gives
        // back.
        Assert.Equal(Vector3.back, new BoardSwipeSource(0f).Update(diagonal).Direction);
        var right = new Swipe { HasValue = true, Id = 1, Direction = Vector3.right };
        // A tilt of 90 degrees turns a right swipe into forward.
        Assert.Equal(Vector3.forward, new BoardSwipeSource(90f).Update(right).Direction);
    }

    [Fact]
    public void TutorialStepsFollowOnlyTheirOrderAndRestartWhenAGameStartsMidway()
    {
        string prefs = Path.GetTempFileName();
        var session = Start(prefs);
        var tutorial = Resolve<ITutorial>();
        var profile = Resolve<PlayerProfile>();
        // Step feeds one event to the tutorial and checks which screen is then on top of the
        // stack.
        void Step(TutorialEvent evnt, FENBENOR.ScreenId top)
        {
            tutorial.Consume(evnt);
            Assert.Equal(top, session.Top.Id);
        }

        Step(TutorialEvents.DaveMoved, Screens.MainMenu);
        // While no tutorial screen is showing, DaveMoved changes nothing; GameStarted shows the
        // controls screen.
        Step(TutorialEvents.GameStarted, Screens.TutorialControls);
        Step(TutorialEvents.DaveAtMaxHeight, Screens.TutorialControls);
        // DaveMoved closes the controls screen, and the next GameStarted shows it again from the
        // start.
        Step(TutorialEvents.DaveMoved, Screens.MainMenu);
        Step(TutorialEvents.GameStarted, Screens.TutorialControls);
        Step(TutorialEvents.DaveHitGround, Screens.TutorialControls);
        Step(TutorialEvents.DaveMoved, Screens.MainMenu);
        Step(TutorialEvents.DaveAtMaxHeight, Screens.MainMenu);
        Step(TutorialEvents.DaveHitGround, Screens.MainMenu);
        // Hitting the ground and reaching the top again lead to the rules screen, which waits for
        // a swipe after its colour timeout.
        Step(TutorialEvents.DaveAtMaxHeight, Screens.TutorialRules);
        Step(TutorialEvents.UserSwiped, Screens.TutorialRules);
        Step(TutorialEvents.TutorialColorTimeout, Screens.TutorialRules);
        Step(TutorialEvents.UserSwiped, Screens.MainMenu);
        Step(TutorialEvents.DaveAtMaxHeight, Screens.TutorialCombos);
        Step(TutorialEvents.UserSwiped, Screens.TutorialCombos);
        Step(TutorialEvents.TutorialComboTimeout, Screens.TutorialCombos);
        Step(TutorialEvents.UserSwiped, Screens.MainMenu);
        // A swipe with no tutorial screen showing does nothing, and the profile is not yet marked
        // as having played the tutorial.
        Step(TutorialEvents.UserSwiped, Screens.MainMenu);
        Assert.False(profile.PlayedTutorial);
        Step(TutorialEvents.DaveAtMaxHeight, Screens.MainMenu);
        Step(TutorialEvents.UserSwiped, Screens.MainMenu);
        // Reaching the top and swiping once more completes the tutorial; a later GameStarted shows
        // no screen.
        Assert.True(profile.PlayedTutorial);
        Step(TutorialEvents.GameStarted, Screens.MainMenu);

        // Restarting from the same prefs file, where the tutorial is recorded as played, gives the
        // empty tutorial.
        Start(prefs);
        Assert.IsType<EmptyTutorial>(Resolve<ITutorial>());
    }

    [Fact]
    public void OnlyTheComboColourContinuesAComboAndItsRedrawIsAnotherColour()
    {
        Start();
        var board = Board;
        // The board is initialised outside a game so its combo colour can be driven directly.
        board.Initialize();
        var tile = board.GetTile(board.transform.position);
        var drawn = new HashSet<int>();
        for (int i = 0; i < 40; i++)
        {
            int combo = board.GetComboColorIndex();
            // (combo + 1 + i % 3) % 4 cycles through the three other colours: with combo 2 it
            // tries 3, 0, then 1. None of them continue the combo or change it.
            Assert.False(board.UpdateHit(tile, (combo + 1 + i % 3) % 4));
            Assert.Equal(combo, board.GetComboColorIndex());
            Assert.True(board.UpdateHit(tile, combo));
            Assert.NotEqual(combo, board.GetComboColorIndex());
            drawn.Add(board.GetComboColorIndex());
        }
        // Over 40 redraws each of the four colours comes up at least once.
        Assert.Equal(4, drawn.Count);
    }

    [Fact]
    public void OneCoinLiesOnTheBoardAtATimeNeverOnTheLandedTile()
    {
        Start();
        var board = Board;
        var tiles = board.GetComponentsInChildren<Tile>();
        // Single requires exactly one tile with a coin and fails on none or several.
        GameObject Coin() => tiles.Select(board.GetCoin).Single(c => c != null);
        for (int i = 0; i < tiles.Length * 2; i++)
        {
            var tile = tiles[i % tiles.Length];
            // The coin is placed on some tile other than the one given.
            board.PlaceCoin(tile);
            var coin = Coin();
            Assert.Null(board.GetCoin(tile));
            // Placing again while a coin lies on the board keeps that same coin; DestroyCoin then
            // leaves no tile with a coin.
            board.PlaceCoin(tiles[(i + 1) % tiles.Length]);
            Assert.Same(coin, Coin());
            board.DestroyCoin();
            Assert.DoesNotContain(tiles, t => board.GetCoin(t) != null);
        }
    }
}
