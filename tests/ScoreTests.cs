/*
 * Checks the trigram counting of scene.score on the live board and of scene.compScore on
 * scene.clone, using boards that hold one line of three stones and nothing else.
 */
using System;
using Xunit;

/// <summary>The counting that the scores and the computer's search both rest on: the live board's Score and the search's AIScore.</summary>
public class ScoreTests : SceneTest {
    /// <summary>
    /// The eight lines of the 3x3 board as cell indices: three rows, three columns and two
    /// diagonals.
    /// </summary>
    static readonly int[][] lines = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };

    void Place(int[] cells, params int[] stones) {
        // Clearing first keeps stones from the previous line out of the count, and the copy gives
        // the search board the same position.
        Array.Clear(scene.board.player);
        for (int i = 0; i < 3; i++) {
            scene.board.player[cells[i]] = stones[i];
        }
        scene.board.player.CopyTo(scene.clone.player, 0);
    }

    [Fact]
    public void EachLineCountsOnceInEachReading() {
        foreach (int[] line in lines) {
            Place(line, 1, 1, -1);
            Assert.Equal((1, 1, 0), (scene.score.countTrigrams(1, 1, -1), scene.score.countTrigrams(-1, 1, 1), scene.score.countTrigrams(1, -1, 1)));
            Assert.Equal((1, 1, 0), (scene.compScore.countTrigrams(1, 1, -1), scene.compScore.countTrigrams(-1, 1, 1), scene.compScore.countTrigrams(1, -1, 1)));
        }
    }

    [Fact]
    public void EachBetSlotCountsItsPatternReadEitherWay() {
        for (int slot = 0; slot < 8; slot++) {
            // Bit 2 of slot sets the first cell, bit 1 the second and bit 0 the third, with a set
            // bit meaning -1; slot 1 is (1, 1, -1).
            Place(lines[0], slot >> 2 == 1 ? -1 : 1, (slot >> 1 & 1) == 1 ? -1 : 1, (slot & 1) == 1 ? -1 : 1);
            // Swapping bits 0 and 2 gives the pattern read backwards: slot 1 maps to 4, i.e. (-1,
            // 1, 1), and slot 5 maps to itself, so that bet counts 2.
            int reverse = (slot & 1) << 2 | slot & 2 | slot >> 2;
            for (int bet = 0; bet < 8; bet++) {
                int expected = (bet == slot ? 1 : 0) + (bet == reverse ? 1 : 0);
                Assert.Equal(expected, scene.score.countBet(bet));
                Assert.Equal(expected, scene.compScore.countBet(bet));
            }
        }
    }
}
