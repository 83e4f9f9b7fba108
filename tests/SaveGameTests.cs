/*
 * Checks that a save survives a round trip: it sets the dice count, the seat statuses, one pawn's
 * step and status, and the winner list, then writes them. It swaps in a fresh GameSaveData, reads
 * the save back and compares the values.
 */
using Xunit;

public class SaveGameTests
{
    [Fact]
    public void SavedGameIsReadBackWithSeatsStepsAndStatuses()
    {
        Game.Start();
        SaveGameManager saves = SaveGameManager.Instance;
        saves.gameSaveData.NumberOfDice = 1;
        saves.gameSaveData.startSpaceStatus = new[] { StartSpaceStatus.User, StartSpaceStatus.None, StartSpaceStatus.CPU, StartSpaceStatus.CPU };
        saves.gameSaveData.pawnCurrentStep[2][3] = 57;
        saves.gameSaveData.pawnStatus[2][3] = PawnStatus.Home;
        saves.gameSaveData.listPlayerWinNo.Add(3);
        saves.WriteGameData();

        // The data is replaced before reading so that the assertions see only values that
        // ReadGameData restored.
        saves.gameSaveData = new GameSaveData();
        Assert.True(saves.ReadGameData());

        Assert.Equal(1, saves.gameSaveData.NumberOfDice);
        Assert.Equal(StartSpaceStatus.None, saves.gameSaveData.startSpaceStatus[1]);
        Assert.Equal(57, saves.gameSaveData.pawnCurrentStep[2][3]);
        Assert.Equal(PawnStatus.Home, saves.gameSaveData.pawnStatus[2][3]);
        Assert.Equal(PawnStatus.StartSpace, saves.gameSaveData.pawnStatus[0][0]);
        Assert.Equal(new[] { 3 }, saves.gameSaveData.listPlayerWinNo);
    }
}
