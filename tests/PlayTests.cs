/*
 * Plays games on the 3x3 board after ToBoard has placed one minor and one major bet for each side.
 * The board is read through Cells, one letter per cell: O, X or B for blank. The tests cover a
 * person's clicks and the computer's replies at each level. They also cover how a line or a full
 * board ends a game, the score shown for each bet slot, and how Undo walks back through the moves
 * to the bet screen.
 */
using System.Linq;
using Xunit;

public class PlayTests : SceneTest {
    [Fact]
    public void TheBoardShowsTheBetsAndTakesAPersonsMove() {
        ToBoard();
        Assert.Equal("Game", Top);
        Assert.True(Shown("Game/Play"));
        Assert.Equal(("@", "@", "#", "#"), (TextAt("Game/Play/Slot0/PlayMinorO"), TextAt("Game/Play/Slot7/PlayMinorX"),
            TextAt("Game/Play/Slot2/PlayMajorO"), TextAt("Game/Play/Slot5/PlayMajorX")));
        Assert.Equal("", TextAt("Game/Play/Slot1/PlayMinorO"));
        // The second click on the same cell is ignored, so only one O lands and the turn passes to
        // X.
        Run("Cell4", "Cell4");
        Assert.Equal("BBBBOBBBB", Cells);
        Assert.Equal(-1, scene.turn.player);
    }

    [Fact]
    public void TheComputerMovesOnAnEmptyCellAtEachLevel() {
        ToBoard("FirstMove/X");
        Run("Options", "PlayerO/Computer", "OK");
        for (int level = 1; level <= 3; level++) {
            Run("Options", "LevelO/" + level, "OK");
            string before = Cells;
            // X keeps off the cells that every line needs one of (2, 3, 4, 7), so X never ends the game.
            int x = new[] { 0, 8, 1, 6, 5 }.First(i => before[i] == 'B');
            Run("Cell" + x);
            // Exactly two cells differ after one click: X's own and the computer's O, which must
            // land on a cell that was blank.
            int[] changed = Enumerable.Range(0, 9).Where(i => before[i] != Cells[i]).ToArray();
            Assert.Equal(2, changed.Length);
            Assert.Equal('X', Cells[x]);
            Assert.Equal('O', Cells[changed.Single(i => i != x)]);
            Assert.Equal('B', before[changed.Single(i => i != x)]);
        }
    }

    [Fact]
    public void ALineEndsTheGameAndEachMoveScoresTheBets() {
        ToBoard();
        // O takes 0 and 1, X takes 3 and 4; with no line complete, O's minor slot 0 scores 0.
        Run("Cell0", "Cell3", "Cell1", "Cell4");
        Assert.Equal("0", TextAt("Game/Play/Slot0/ScoreMinorO"));
        Run("Cell2");
        Assert.Equal("2", TextAt("Game/Play/Slot0/ScoreMinorO"));
        Assert.Equal("0", TextAt("Game/Play/Slot5/ScoreMajorX"));
        Assert.Equal(1, scene.play.winner);
        Assert.True(Shown("Game/Play/WinO") && Shown("Game/Play/BonusO") && Shown("Game/Play/Next"));
        Assert.Equal("8", TextAt("Game/Play/BonusO"));
        Assert.False(Shown("Game/Play/WinX"));
        // After a win the board takes no more clicks.
        Assert.Equal("cannot click Cell5", scene.Line("Cell5"));
    }

    [Fact]
    public void AFullBoardWithNoLineEndsWithNoWinner() {
        ToBoard();
        // Nine alternating moves fill the board with no three in a row.
        Run("Cell0", "Cell1", "Cell2", "Cell4", "Cell3", "Cell5", "Cell7", "Cell6", "Cell8");
        Assert.Equal("OXOOXXXOO", Cells);
        Assert.Equal(0, scene.play.winner);
        Assert.True(Shown("Game/Play/Next"));
        Assert.False(Shown("Game/Play/WinO") || Shown("Game/Play/WinX"));
        // Undo on a finished board takes back the last move, cell 8, and clears the end of the
        // game.
        Run("Undo");
        Assert.Equal("OXOOXXXOB", Cells);
        Assert.False(Shown("Game/Play/Next"));
        Run("Cell8");
        Assert.Equal("OXOOXXXOO", Cells);
    }

    [Fact]
    public void UndoClearsAFinishedGameTakesBackMovesAndThenReturnsToTheBets() {
        ToBoard();
        Run("Cell0", "Cell3", "Cell1", "Cell4", "Cell2", "Undo");
        Assert.Equal(("OOBXXBBBB", 0), (Cells, scene.play.winner));
        Assert.False(Shown("Game/Play/WinO") || Shown("Game/Play/BonusO") || Shown("Game/Play/Next"));
        Run("Cell5");
        Assert.Equal("OOBXXOBBB", Cells);
        // Five undos take back the five moves left, and the sixth leaves the board for the bet
        // screen.
        Run("Undo", "Undo", "Undo", "Undo", "Undo");
        Assert.Equal("BBBBBBBBB", Cells);
        Assert.True(Shown("Game/Play"));
        Run("Undo");
        Assert.True(Shown("Game/Bet"));
        Assert.False(Shown("Game/Play"));
    }

    [Fact]
    public void InARoundThatXStartsTheComputerBlocksXsLine() {
        ToGame("FirstMove/X", "PlayerO/Person", "type MinorBetQty 1", "type MajorBetPts 1", "type T3Pts 99");
        // X opens on 0, O takes 4 and X takes 1, so X threatens 0-1-2 with O to move.
        Run("Bet7", "Bet0", "Bet5", "Bet2", "Next", "Cell0", "Cell4", "Cell1");
        // Handing O to the level 3 computer makes it move at once, and it takes cell 2.
        Run("Options", "PlayerO/Computer", "LevelO/3", "OK");
        Assert.Equal("XXOBOBBBB", Cells);
    }
}
