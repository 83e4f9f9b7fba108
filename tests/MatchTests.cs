/*
 * Tests the flow of whole matches: winning and what follows, home-column moves, the settings, back
 * and pause popups, speed, saving and continuing, the test panel and ads. BlueWins sets up a
 * position where Blue's last pawn finishes on a roll of 6, and returns the output from the tap
 * until the end popup; two tests then follow different buttons of that popup. Positions are given
 * through Game.Continue, and later runs on the same PlayerPrefs file show what was saved.
 */
using System.Linq;
using Gameplay;
using Parameter;
using UnityEngine;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Short names for the seat statuses; seat arrays follow the side order Blue, Green, Red,
    /// Yellow.
    /// </summary>
    static readonly StartSpaceStatus U = StartSpaceStatus.User, C = StartSpaceStatus.CPU, N = StartSpaceStatus.None;

    // Blue has one pawn finished on the deepest square and one at 54; a six takes it up the home
    // column to the deepest free square, and Blue wins.
    static string BlueWins(StartSpaceStatus[] seats)
    {
        // One die and two pawns: pawn 0 already finished on 61, pawn 1 running at 54.
        Game.Continue(seats, StartSpace.Blue, 1, 2, save =>
        {
            save.pawnCurrentStep[0][0] = 61; save.pawnStatus[0][0] = PawnStatus.Finish;
            save.pawnCurrentStep[0][1] = 54; save.pawnStatus[0][1] = PawnStatus.Running;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        Game.Roll(6);
        // Only the output written from the tap on is returned.
        int from = Game.Output.GetStringBuilder().Length;
        Game.Do("tap blue_pawn(Clone) 1");
        Assert.True(Game.WaitUntil(() => Game.Obj("EndgamePopup") != null, 10));
        return Game.Output.ToString().Substring(from);
    }

    [Fact]
    public void APawnFinishesOnTheDeepestFreeSquareAndTheSideWinsAndMayContinue()
    {
        // Green and Yellow are CPU seats, so two sides are still playing when Blue wins.
        string said = BlueWins(new[] { U, C, N, C });
        PawnController pawn = Game.Pawn(StartSpace.Blue, 1);
        // 54 + 6 = 60, the deepest square still free, since 61 is taken.
        Assert.Equal(60, pawn.currentStep);
        Assert.Equal(PawnStatus.Finish, pawn.pawnStatus);
        // The win list holds Blue's side index, 0.
        Assert.Equal(new[] { 0 }, GameData.Instance.listPlayerWinNo);
        Assert.NotNull(Game.Obj("BlueWinner"));
        Assert.Null(Game.Obj("GreenWinner"));
        Assert.Contains("ACTION_ENDGAME User", said);
        Assert.Contains("interstitial asked for", said);

        // Continue closes the popup, and the game goes on at double speed with Green, index 1, to
        // play.
        Game.Do("click Continue", "wait 1");
        Assert.Null(Game.Obj("EndgamePopup"));
        Assert.False(GameData.Instance.IsGameOver);
        Assert.Equal(2, Time.timeScale);
        Assert.Equal(1, PlayerManager.Instance.indexCurrentPlayerStartSpace);
        // With the dice fixed at 3 the turn goes from Green to Yellow and straight back to Green,
        // skipping Blue, which has won, and Red, which is None.
        Game.Do("slide Slider1 3");
        Assert.True(Game.WaitUntil(() => PlayerManager.Instance.indexCurrentPlayerStartSpace == 3));
        Assert.True(Game.WaitUntil(() => PlayerManager.Instance.indexCurrentPlayerStartSpace != 3));
        Assert.Equal(1, PlayerManager.Instance.indexCurrentPlayerStartSpace);
        Game.Do("key Escape");
        Assert.NotNull(Game.Obj("BackPopup"));
    }

    [Fact]
    public void WithOnePlayerLeftTheEndPopupOffersRestartAndHome()
    {
        // Only Green's CPU seat is left after Blue wins, so the popup offers no Continue.
        BlueWins(new[] { U, C, N, N });
        Assert.Null(Game.Obj("Continue"));
        // Restart begins a new game: the win list is empty and all 2 seats × 2 pawns = 4 pawns are
        // back in their start spaces.
        Game.Do("click Restart", "wait 0.1");
        Assert.True(GameData.Instance.IsNewGame);
        Assert.Empty(GameData.Instance.listPlayerWinNo);
        Assert.Equal(4, PawnManager.Instance.pawns.Count);
        Assert.All(PawnManager.Instance.pawns, p => Assert.Equal(PawnStatus.StartSpace, p.pawnStatus));

        BlueWins(new[] { U, C, N, N });
        Game.Do("click Home");
        Assert.NotNull(Game.Obj("MainMenuManager"));
    }

    [Fact]
    public void InTheHomeColumnAPawnMovesOneStepOnABonusAndMayNotReachAnOwnPawnNorOvershoot()
    {
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 2, save =>
        {
            // Both of Blue's pawns are in the home column, at 58 and 59.
            save.pawnCurrentStep[0][0] = 58; save.pawnStatus[0][0] = PawnStatus.Home;
            save.pawnCurrentStep[0][1] = 59; save.pawnStatus[0][1] = PawnStatus.Home;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 6 moves a home-column pawn one step: pawn 0 would reach its own pawn at 59, while pawn
        // 1 goes from 59 to 60.
        Game.Roll(6);
        Assert.False(Game.Pawn(StartSpace.Blue, 0).arrow.activeSelf);
        Assert.True(Game.Pawn(StartSpace.Blue, 1).arrow.activeSelf);
        Game.Do("tap blue_pawn(Clone) 1", "wait 1");
        Assert.Equal(60, Game.Pawn(StartSpace.Blue, 1).currentStep);
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 2 gives no move: pawn 0 would reach 60, where its own pawn stands, and pawn 1 would go
        // past 61; the turn passes to Green.
        Game.Roll(2);
        Assert.Equal(58, Game.Pawn(StartSpace.Blue, 0).currentStep);
        Assert.Equal(60, Game.Pawn(StartSpace.Blue, 1).currentStep);
        Assert.Equal(1, PlayerManager.Instance.indexCurrentPlayerStartSpace);
    }

    [Fact]
    public void SettingsPausePlayAndToggleTheirKeptSettingsForUserSeats()
    {
        string prefs = Game.Start();
        // The open settings count as an active popup and stop time.
        Game.Do("click NewGame", "click StartGame", "wait 0.1", "click Setting", "wait 0.02");
        Assert.True(GameplayManager.Instance.HavePopupActive);
        Assert.Equal(0, Time.timeScale);
        PlayerController blue = PlayerManager.Instance.playerControllers[0], green = PlayerManager.Instance.playerControllers[1];

        // AutoDice is applied to the user seat only; Green, a CPU seat, stays on automatic rolling
        // after the toggles.
        Game.Do("click AutoDice");
        Assert.True(GameData.Instance.AutoDice);
        Assert.True(blue.autoRollTheDice);
        Game.Do("click AutoDice");
        Assert.False(blue.autoRollTheDice);
        Assert.True(green.autoRollTheDice);
        Game.Do("click AutoSelectPawn", "click Vibrate");
        Assert.True(blue.autoSelectPawn);
        Assert.False(Config.Instance.IsVibrateOn);

        Game.Do("click SettingClose");
        Assert.False(GameplayManager.Instance.HavePopupActive);
        Assert.Equal(2, Time.timeScale);

        // A new run keeps AutoSelectPawn on, AutoDice off after its two clicks, and vibration off.
        Game.Start(prefs);
        Assert.True(GameData.Instance.AutoSelectPawn);
        Assert.False(GameData.Instance.AutoDice);
        Assert.False(Config.Instance.IsVibrateOn);
    }

    [Fact]
    public void BackOrEscapePausesAndQuitGoesToTheMenu()
    {
        Game.Start();
        // Escape in a match opens the back popup and stops time; closing it brings back double
        // speed.
        Game.Do("click NewGame", "click StartGame", "wait 0.1", "key Escape");
        Assert.NotNull(Game.Obj("BackPopup"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("click BackClose");
        Assert.Null(Game.Obj("BackPopup"));
        Assert.Equal(2, Time.timeScale);

        // Escape does nothing while the settings popup is open; the Back button opens the back
        // popup.
        Game.Do("click Setting", "key Escape");
        Assert.Null(Game.Obj("BackPopup"));
        Game.Do("click SettingClose", "click Back");
        Assert.NotNull(Game.Obj("BackPopup"));
        // Quit asks for an interstitial, puts the banner back at the top and returns to the menu
        // at normal speed.
        string said = Game.Do("click Quit");
        Assert.Contains("interstitial asked for", said);
        Assert.Contains("banner 1 shown at UpperCenter", said);
        Assert.NotNull(Game.Obj("MainMenuManager"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpeedCyclesOneTwoThreeTimes()
    {
        Game.Start();
        // Speed starts at 2 and each click goes 2, 3, 1, 2, with the button sprite following.
        Game.Do("click NewGame", "click StartGame", "wait 0.1", "click Speed");
        Assert.Equal(3, Time.timeScale);
        Assert.Equal("speed_3x", Game.Get<UnityEngine.UI.Image>("Speed").sprite.name);
        Game.Do("click Speed");
        Assert.Equal(1, Time.timeScale);
        Game.Do("click Speed");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal("speed_2x", Game.Get<UnityEngine.UI.Image>("Speed").sprite.name);
    }

    [Fact]
    public void TurnsAndMovesAreSavedAndContinuePutsThemBack()
    {
        string prefs = Game.Start();
        // One die, two pawns, Green made None by two clicks; the test panel fixes the dice at 6,
        // so Red's CPU pawn can enter.
        Game.Do("click NewGame", "click Dice1", "click Pawn2", "click Green", "click Green", "click StartGame", "click Fake", "slide Slider1 6");
        Assert.True(Game.WaitUntil(() => Game.Pawn(StartSpace.Red, 0).pawnStatus == PawnStatus.Running));
        // With the dice then at 3, play goes on to Blue's turn, and Red's steps are recorded
        // there.
        Game.Do("slide Slider1 3");
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        int[] redSteps = { Game.Pawn(StartSpace.Red, 0).currentStep, Game.Pawn(StartSpace.Red, 1).currentStep };
        Assert.Contains(redSteps, step => step > 0);

        Game.Start(prefs);
        // Continue restores the seats, one die and 3 seats × 2 pawns = 6 pawns.
        Game.Do("click Continue", "wait 0.1");
        Assert.Equal(new[] { U, N, C, C }, GameData.Instance.startSpacesStatus);
        Assert.Equal(1, GameData.Instance.NumberOfDice);
        Assert.Equal(6, PawnManager.Instance.pawns.Count);
        for (int i = 0; i < 2; i++)
        {
            PawnController red = Game.Pawn(StartSpace.Red, i);
            Assert.Equal(redSteps[i], red.currentStep);
            // A pawn left at −1 is in its start space; the others stand 0.15 below their saved
            // square.
            if (red.currentStep >= 0)
                Game.Near((Vector3)(GameBoardParameter.Instance.GetPosition(StartSpace.Red, red.currentStep) + new Vector2(0, -0.15f)), red.transform.position);
        }
        Assert.True(Game.WaitTurn(StartSpace.Blue));
    }

    [Fact]
    public void ContinueFinishesAMoveThatWasCutOff()
    {
        string prefs = Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 1, save =>
        {
            save.pawnCurrentStep[0][0] = 12; save.pawnStatus[0][0] = PawnStatus.Running;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 5 aims the pawn at 12 + 5 = 17; 0.2 after the tap it is still on the way, between 13
        // and 16.
        Game.Roll(5);
        Game.Do("tap blue_pawn(Clone) 0", "wait 0.2");
        Assert.InRange(Game.Pawn(StartSpace.Blue, 0).currentStep, 13, 16);

        // Continuing from the save made mid-move lets the pawn finish on 17 within ten game
        // seconds.
        Game.Start(prefs);
        Game.Do("click Continue", "wait 0.1");
        Assert.True(Game.WaitUntil(() => Game.Pawn(StartSpace.Blue, 0).currentStep == 17, 10));
    }

    [Fact]
    public void TheTestPanelFixesTheDiceAndPausesTime()
    {
        Game.Start();
        Game.Do("click NewGame", "click StartGame", "wait 0.1", "click Fake", "slide Slider1 4", "slide Slider2 2");
        Assert.True(Game.Get<FakeButton>("Fake").tick.activeSelf);
        Assert.All(DiceManager.Instance.listDice, d => Assert.True(d.GetComponent<DiceController>().fake));
        // Die results are kept from zero: faces 4 and 2 give 3 and 1, while the Value label shows
        // the slider's 4.
        Assert.Equal(3, DiceManager.Instance.listDice[0].GetComponent<DiceController>().result);
        Assert.Equal(1, DiceManager.Instance.listDice[1].GetComponent<DiceController>().result);
        Assert.Equal("4", Game.Obj("Value").GetComponent<UnityEngine.UI.Text>().text);
        // Green's CPU roll, index 1, uses the fixed faces, so the stored dice read 3 and 1.
        Assert.True(Game.WaitUntil(() => DiceManager.Instance.dicesAreDiccing && PlayerManager.Instance.indexCurrentPlayerStartSpace == 1));
        Assert.True(Game.WaitUntil(() => DiceManager.Instance.dicesMovedToCenter || PlayerManager.Instance.indexCurrentPlayerStartSpace != 1));
        Assert.Equal(new[] { 3, 1 }, GameData.Instance.diceValue);

        // Pause sets the time scale to 0, so Time.time stays the same over the wait; a second
        // press restores 2.
        Game.Do("click Pause");
        float at = Time.time;
        Game.Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(at, Time.time);
        Assert.True(Game.Get<Pause>("Pause").tick.activeSelf);
        Game.Do("click Pause");
        Assert.Equal(2, Time.timeScale);
    }

    [Fact]
    public void BannersFollowTheScreensAndInterstitialsAreAskedFor()
    {
        Game.Start();
        Assert.Contains("[ads] banner 1 shown at UpperCenter", Game.Output.ToString());
        Assert.Contains("banner 1 hidden", Game.Do("click NewGame"));
        Assert.Contains("banner 1 shown at LowerCenter", Game.Do("click StartGame", "wait 0.1"));
        // Quitting asks for an interstitial, which is not ready here, and the last line is the top
        // banner shown again.
        string said = Game.Do("click Back", "click Quit");
        Assert.Contains("[ads] interstitial asked for; none is ready", said);
        Assert.EndsWith("banner 1 shown at UpperCenter", said.Trim());
    }
}
