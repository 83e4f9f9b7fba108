/*
 * Checks the board rules of a match through the Game helpers. Most tests load a saved game with
 * Game.Continue, giving the seats, the side to play, the dice and pawn counts and chosen pawn
 * steps and statuses. They then wait for Blue's turn, roll fixed faces and tap a pawn. A lit arrow
 * marks a pawn the roll lets move, so the arrow asserts check which moves are legal. Steps count
 * from each side's own entry square; the ring has 56 squares and each side's entry is 14 further
 * on, so step s of side k lies on world square (k × 14 + s) mod 56.
 */
using System.Linq;
using Gameplay;
using Parameter;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Short names for the seat statuses; each seat array follows the side order Blue, Green, Red,
    /// Yellow.
    /// </summary>
    static readonly StartSpaceStatus U = StartSpaceStatus.User, C = StartSpaceStatus.CPU, N = StartSpaceStatus.None;

    [Fact]
    public void MatchStartsWithPawnsIconsDiceBoardSpeedAndTheFirstTurnAfterASecond()
    {
        Game.Start();
        // Two clicks turn Red from CPU to None, leaving Blue as user and Green and Yellow as CPU
        // seats, with four pawns each: 3 × 4 = 12.
        Game.Do("click NewGame", "click Red", "click Red", "click StartGame", "wait 0.1");
        Assert.Equal(12, PawnManager.Instance.pawns.Count);
        Assert.DoesNotContain(PawnManager.Instance.pawns, p => p.startSpace == StartSpace.Red);
        foreach (PawnController p in PawnManager.Instance.pawns)
        {
            Assert.Equal(PawnStatus.StartSpace, p.pawnStatus);
            // A pawn in its start space stands 0.35 below its start spot, against 0.15 below its
            // square for a pawn on the track.
            Game.Near((Vector3)(GameBoardParameter.Instance.GetPawnPosition(p.startSpace, p.id) + new Vector2(0, -0.35f)), p.transform.position);
        }
        // Icons are named by kind and seat index, so Red, seat 2, has neither once it is None.
        Assert.NotNull(Game.Obj("UserIcon0"));
        Assert.NotNull(Game.Obj("CpuIcon1"));
        Assert.Null(Game.Obj("CpuIcon2"));
        Assert.Null(Game.Obj("UserIcon2"));
        Game.Near((Vector3)GameBoardParameter.Instance.GetDicePosition(StartSpace.Center, 2, 1), Game.Obj("Dice(Clone)").transform.position);
        Assert.Contains(Game.Get<SpriteRenderer>("BoardBG").sprite.name, new[] { "board_1", "board_2" });
        // Play starts at double speed.
        Assert.Equal(2, Time.timeScale);
        Assert.Contains("ACTION_NUMBER_PLAYER_SELECTED 3", Game.Output.ToString());

        // Blue, index 0, holds the turn at first; after the further wait it has passed to Green,
        // index 1.
        Assert.Equal(0, PlayerManager.Instance.indexCurrentPlayerStartSpace);
        Game.Do("wait 0.45");
        Assert.Equal(1, PlayerManager.Instance.indexCurrentPlayerStartSpace);
    }

    [Fact]
    public void DiceTravelToTheSeatAndRollOnAShakeOnlyAfterTheMotionSettles()
    {
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 4);
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // Before the roll the die waits at Blue's own dice position.
        Game.Near((Vector3)GameBoardParameter.Instance.GetDicePosition(StartSpace.Blue), Game.Obj("Dice").transform.position);

        // Slider1 fixes the face at 6; dragging the dice button sets the die shaking but starts no
        // roll.
        Game.Do("slide Slider1 6", "drag DiceButton", "wait 1");
        Assert.True(DiceManager.Instance.dicesAreShake);
        Assert.False(DiceManager.Instance.dicesAreDiccing);

        // Just after the shake the roll has still not begun; it starts within the next second,
        // once the motion has settled.
        Game.Do("slide ShakeSlider 10000", "shake", "wait 0.3");
        Assert.False(DiceManager.Instance.dicesAreDiccing);
        Game.Do("wait 1");
        Assert.True(DiceManager.Instance.dicesAreDiccing);
        Assert.True(Game.WaitUntil(() => DiceManager.Instance.dicesMovedToCenter));
        // Die values are stored from zero, so the fixed face 6 reads back as 5 while Face6 is
        // shown.
        Assert.Equal(5, GameData.Instance.diceValue[0]);
        Assert.True(Game.Obj("Face6").activeSelf);
        Game.Near((Vector3)GameBoardParameter.Instance.GetDicePosition(StartSpace.Center), Game.Obj("Dice").transform.position);
    }

    [Fact]
    public void BoardStepsWrapRoundTheRingAndRunUpTheHomeColumns()
    {
        Game.Continue(new[] { U, C, N, C }, StartSpace.Blue, 1, 1, save =>
        {
            save.pawnCurrentStep[0][0] = 55; save.pawnStatus[0][0] = PawnStatus.Running;
            save.pawnCurrentStep[1][0] = 42; save.pawnStatus[1][0] = PawnStatus.Running;
            save.pawnCurrentStep[3][0] = 20; save.pawnStatus[3][0] = PawnStatus.Running;
        });
        GameBoardParameter board = GameBoardParameter.Instance;
        // Yellow is side 3, so its step 20 is world square 3 × 14 + 20 = 62, wrapped to 62 − 56 =
        // 6.
        Assert.Equal(6, Game.Pawn(StartSpace.Yellow, 0).WorldStep);
        Assert.Equal(board.pathPositions[6], board.GetPosition(StartSpace.Yellow, 20));
        Assert.Equal(board.pathPositions[14], board.GetPosition(StartSpace.Green, 0));
        // The check is ordered: Blue's pawn on world 55 stands one square behind Green's on world
        // 14 + 42 = 56, wrapped to 0; with the pawns swapped it is false.
        Assert.True(board.CheckPawnsWillEquarWorldStep(Game.Pawn(StartSpace.Blue, 0), Game.Pawn(StartSpace.Green, 0)));
        Assert.False(board.CheckPawnsWillEquarWorldStep(Game.Pawn(StartSpace.Green, 0), Game.Pawn(StartSpace.Blue, 0)));
        foreach (StartSpace side in new[] { StartSpace.Blue, StartSpace.Green, StartSpace.Red, StartSpace.Yellow })
        {
            Assert.Equal(board.pathPositions[(int)side * 14], board.GetPosition(side, 0));
            // Steps 56 to 61 are the home column; each lies nearer the world origin than the step
            // before.
            for (int step = 56; step < 61; step++)
                Assert.True(((Vector3)board.GetPosition(side, step + 1)).sqrMagnitude < ((Vector3)board.GetPosition(side, step)).sqrMagnitude);
        }
        int from = Game.Output.GetStringBuilder().Length;
        // A step past the last, such as 80, gives the zero vector and writes an error line.
        Assert.Equal(Vector2.zero, board.GetPosition(StartSpace.Blue, 80));
        Assert.Contains("Step path out of range!", Game.Output.ToString().Substring(from));
    }

    [Theory]
    [InlineData(1, 6, 1, true)]
    [InlineData(1, 3, 1, false)]
    [InlineData(2, 4, 4, true)]
    [InlineData(2, 6, 1, true)]
    [InlineData(2, 2, 3, false)]
    public void PawnsEnterOnASixOrOneWithOneDieAndADoubleOrOneAndSixWithTwo(int dice, int face1, int face2, bool enters)
    {
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, dice, 2);
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // Stopping the miss sound first means isPlaying below can only come from this roll.
        GameplaySound.Instance.miss.Stop();
        Game.Roll(face1, face2);
        // Pawn 1 is still in its start space, so its arrow lights only if the faces let it enter:
        // 6 with one die (the second face unused), or 4 and 4, or 6 and 1 with two.
        Assert.Equal(enters, Game.Pawn(StartSpace.Blue, 1).arrow.activeSelf);
        if (!enters)
        {
            // With no entry the turn passes at once to Green, index 1, and the miss sound plays.
            Assert.Equal(1, PlayerManager.Instance.indexCurrentPlayerStartSpace);
            Assert.True(GameplaySound.Instance.miss.isPlaying);
            return;
        }
        Game.Do("tap blue_pawn(Clone) 1");
        Assert.Equal(PawnStatus.Running, Game.Pawn(StartSpace.Blue, 1).pawnStatus);
        Assert.False(Game.Pawn(StartSpace.Blue, 0).arrow.activeSelf);
        Assert.True(Game.WaitTurn(StartSpace.Blue));
    }

    [Fact]
    public void AMoveMayNotPassAPawnOnTheTrackNorReachAnOwnPawn()
    {
        // Blue 10 and 12; Green 54 stands on world square 12 + 1 = 13 of the ring.
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 2, save =>
        {
            save.pawnCurrentStep[0][0] = 10; save.pawnStatus[0][0] = PawnStatus.Running;
            save.pawnCurrentStep[0][1] = 12; save.pawnStatus[0][1] = PawnStatus.Running;
            // Green's pawn at 55 is on world square 14 + 55 = 69, wrapped to 13.
            save.pawnCurrentStep[1][0] = 55; save.pawnStatus[1][0] = PawnStatus.Running;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 2 moves neither: pawn 0 would land on its own pawn at 12, and pawn 1 would pass
        // Green's pawn on 13 going to 14.
        Game.Roll(2);
        Assert.False(Game.Pawn(StartSpace.Blue, 0).arrow.activeSelf);
        Assert.False(Game.Pawn(StartSpace.Blue, 1).arrow.activeSelf);
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 1 takes pawn 1 onto 13 itself; landing on the rival is allowed where passing it is
        // not.
        Game.Roll(1);
        Assert.True(Game.Pawn(StartSpace.Blue, 1).arrow.activeSelf);
        Game.Do("tap blue_pawn(Clone) 1", "wait 1");
        Assert.Equal(13, Game.Pawn(StartSpace.Blue, 1).currentStep);
        Game.Near((Vector3)(GameBoardParameter.Instance.GetPosition(StartSpace.Blue, 13) + new Vector2(0, -0.15f)), Game.Pawn(StartSpace.Blue, 1).transform.position);
    }

    [Fact]
    public void WithNoMoveABonusRollsAgainAndNoPawnEntersOntoAnOwnPawn()
    {
        // Blue's running pawn stands on its entry square; Green's pawn at 45 blocks world square 3.
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 2, save =>
        {
            save.pawnCurrentStep[0][0] = 0; save.pawnStatus[0][0] = PawnStatus.Running;
            // Green's 45 is world square 14 + 45 = 59, wrapped to 3.
            save.pawnCurrentStep[1][0] = 45; save.pawnStatus[1][0] = PawnStatus.Running;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 6 gives no move: pawn 1 would enter onto pawn 0 on square 0, and pawn 0 would pass
        // Green's pawn on world 3; Blue still gets the turn back and Green's pawn stays at 45.
        Game.Roll(6);
        Assert.False(Game.Pawn(StartSpace.Blue, 0).arrow.activeSelf);
        Assert.False(Game.Pawn(StartSpace.Blue, 1).arrow.activeSelf);
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        Assert.Equal(45, Game.Pawn(StartSpace.Green, 0).currentStep);
    }

    [Fact]
    public void LandingOnARivalSendsItBackToItsStartSpot()
    {
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 1, save =>
        {
            save.pawnCurrentStep[0][0] = 10; save.pawnStatus[0][0] = PawnStatus.Running;
            // Green's 54 is world square 14 + 54 − 56 = 12, two ahead of Blue's 10.
            save.pawnCurrentStep[1][0] = 54; save.pawnStatus[1][0] = PawnStatus.Running;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        Game.Roll(2);
        Game.Do("tap blue_pawn(Clone) 0", "wait 2");
        PawnController green = Game.Pawn(StartSpace.Green, 0);
        Assert.Equal(PawnStatus.StartSpace, green.pawnStatus);
        // A captured pawn goes back to step −1 and its start spot, and leaves the running list.
        Assert.Equal(-1, green.currentStep);
        Game.Near((Vector3)(GameBoardParameter.Instance.GetPawnPosition(StartSpace.Green, 0) + new Vector2(0, -0.35f)), green.transform.position);
        Assert.DoesNotContain(green, PawnManager.Instance.pawnsRunning);
        Assert.Equal(12, Game.Pawn(StartSpace.Blue, 0).currentStep);
    }

    [Fact]
    public void EnteringCapturesARivalOnTheEntrySquareButStepsIntoTheHomeColumnDoNot()
    {
        // Green's pawn at 42 stands on Blue's entry square, world square 0, one past Blue's 55.
        Game.Continue(new[] { U, C, N, N }, StartSpace.Blue, 1, 2, save =>
        {
            save.pawnCurrentStep[0][0] = 55; save.pawnStatus[0][0] = PawnStatus.Running;
            save.pawnCurrentStep[1][0] = 42; save.pawnStatus[1][0] = PawnStatus.Running;
        });
        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 1 takes Blue's pawn from 55 to 56, the first home-column step, so it turns Home and
        // passes Green's pawn on world 0 untouched.
        Game.Roll(1);
        Game.Do("tap blue_pawn(Clone) 0", "wait 2");
        Assert.Equal(PawnStatus.Home, Game.Pawn(StartSpace.Blue, 0).pawnStatus);
        Assert.Equal(42, Game.Pawn(StartSpace.Green, 0).currentStep);

        Assert.True(Game.WaitTurn(StartSpace.Blue));
        // A 6 then enters pawn 1 on step 0, world square 0, which captures Green's pawn there.
        Game.Roll(6);
        Game.Do("tap blue_pawn(Clone) 1", "wait 2");
        Assert.Equal(0, Game.Pawn(StartSpace.Blue, 1).currentStep);
        Assert.Equal(PawnStatus.StartSpace, Game.Pawn(StartSpace.Green, 0).pawnStatus);
    }
}
