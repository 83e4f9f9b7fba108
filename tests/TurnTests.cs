/*
 * Drives a full game through scripted clicks, slider moves and waits. It checks that computer
 * seats roll and move on their own, and that the turn then stops at player index 0 with the dice
 * button active.
 */
using System.Linq;
using Gameplay;
using Xunit;

public class TurnTests
{
    /// <summary>
    /// Uses the StartSpace enum value as the index into playerControllers.
    /// </summary>
    static PlayerController Seat(StartSpace s) { return PlayerManager.Instance.playerControllers[(int)s]; }

    [Fact]
    public void CpuSeatsRollAndMoveByThemselvesThenBlueWaitsForAShake()
    {
        Game.Start();
        Game.Do("click NewGame", "click StartGame", "click Fake", "slide Slider1 1", "slide Slider2 6");
        Assert.True(Game.WaitUntil(() => Seat(StartSpace.Green).pawnControllers.Any(p => p.pawnStatus == PawnStatus.Running)));
        Game.Do("slide Slider1 2", "slide Slider2 3");

        Assert.True(Game.WaitUntil(() => PlayerManager.Instance.indexCurrentPlayerStartSpace == 0 && DiccingButtonController.Instance.active));
        Assert.Contains(Seat(StartSpace.Green).pawnControllers, p => p.currentStep > 0);

        // After 20 more waiting, the turn index is still 0, no dice are rolling and every Blue
        // pawn is still at StartSpace.
        Game.Do("wait 20");
        Assert.Equal(0, PlayerManager.Instance.indexCurrentPlayerStartSpace);
        Assert.False(DiceManager.Instance.dicesAreDiccing);
        Assert.All(Seat(StartSpace.Blue).pawnControllers, p => Assert.Equal(PawnStatus.StartSpace, p.pawnStatus));
    }
}
