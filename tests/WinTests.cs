/*
 * Plays whole rounds to the win screen and checks the match totals that Win keeps in static
 * counters, shown as text such as 1 (1) for round wins and 26 (26) for points. The theory sets
 * those counters directly and opens the win screen by name. That tests where a match ends against
 * the default 75 match points and 3 rounds.
 */
using Xunit;

public class WinTests : SceneTest {
    /// <summary>O: 0, 1, 2 and 6; X: 3, 4 and 8. O's line pays O the bonus; OOO reads twice, and OXO twice on 0-3-6 and on 2-4-6.</summary>
    static readonly string[] roundOWins = { "Cell0", "Cell3", "Cell6", "Cell8", "Cell1", "Cell4", "Cell2", "Next" };

    (string, string, string, string) Totals => (TextAt("Game/Win/WinO"), TextAt("Game/Win/WinX"), TextAt("Game/Win/ScoreO"), TextAt("Game/Win/ScoreX"));

    [Fact]
    public void TheRoundPaysBetsAndBonusAndBackTakesItOff() {
        ToBoard();
        Run(roundOWins);
        // O takes the round and 26 points from its bets and bonus; 26 is under 75, so no winner is
        // named.
        Assert.Equal(("1 (1)", "0 (0)", "26 (26)", "0 (0)"), Totals);
        Assert.False(Shown("Game/Win/Winner"));
        // Back returns to the finished board and takes the round's points and win off the
        // counters.
        Run("Back");
        Assert.True(Shown("Game/Play/Next"));
        Assert.Equal((0, 0), (Win.countScoreO, Win.countWinO));
        Run("Next");
        Assert.Equal(("1 (1)", "0 (0)", "26 (26)", "0 (0)"), Totals);
        Run("Continue");
        Assert.True(Shown("Game/Bet"));
        // Continue opens the next round's bets with X to bet first and every minor slot empty.
        Assert.Equal(-1, scene.turn.player);
        Assert.Equal(new int[8], scene.minor.bet);
    }

    [Fact]
    public void AWonMatchStartsAnewWithNext() {
        ToBoard("type MatchPts 20");
        Run(roundOWins);
        Assert.Equal("Player O Wins!", TextAt("Game/Win/Winner"));
        Assert.True(Shown("Game/Win/Winner") && Shown("Game/Win/Next") && !Shown("Game/Win/Continue"));
        Run("Next");
        Assert.True(Shown("Game/Bet"));
        // Next after a won match clears all four counters, and O bets first.
        Assert.Equal((0, 0, 0, 0), (Win.countScoreO, Win.countScoreX, Win.countWinO, Win.countWinX));
        Assert.Equal(1, scene.turn.player);
        Run("Bet0", "Bet7", "Bet2", "Bet5", "Next");
        Assert.Equal("0/0", TextAt("Game/Play/ScoreO"));
    }

    [Theory]
    [InlineData(75, 10, 0, 0, "Player O Wins!")]
    [InlineData(0, 0, 1, 3, "Player X Wins!")]
    [InlineData(75, 75, 1, 1, "It is a Draw!")]
    [InlineData(10, 10, 3, 3, "It is a Draw!")]
    [InlineData(74, 10, 2, 1, null)]
    public void TheMatchEndsOnPointsOnRoundWinsOrLevel(int scoreO, int scoreX, int winO, int winX, string winner) {
        ToGame("PlayerO/Person");
        (Win.countScoreO, Win.countScoreX, Win.countWinO, Win.countWinX) = (scoreO, scoreX, winO, winX);
        scene.screen.onPress("win");
        scene.Frame();
        // With 74 points and two wins against one, neither bound is reached, so Continue shows in
        // place of a winner.
        Assert.Equal(winner != null, Shown("Game/Win/Winner"));
        Assert.Equal(winner == null, Shown("Game/Win/Continue"));
        Assert.Equal(winner ?? "", TextAt("Game/Win/Winner"));
    }
}
