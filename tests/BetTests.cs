/*
 * Checks the bet screen by clicking bet slots as a person and reading the bet arrays of
 * scene.minor and scene.major, where 1 marks an O bet, -1 an X bet and 0 a free slot. Each test
 * starts from ToGame. Counts are read after each click to see which bets the computer added in
 * reply and which stage the bets have reached.
 */
using System;
using System.Linq;
using Xunit;

public class BetTests : SceneTest {
    /// <summary>
    /// Counts the slots of the eight-slot bet array that hold player; (1, 0) right after ToGame
    /// means O already has one bet and X none.
    /// </summary>
    int Count(BetType type, int player) => type.bet.Count(b => b == player);

    /// <summary>
    /// Indices 0 to 7 that hold player's bet, in ascending order, so a lone bet at slot 5 gives { 5
    /// }.
    /// </summary>
    int[] Slots(BetType type, int player) => Enumerable.Range(0, 8).Where(i => type.bet[i] == player).ToArray();

    [Fact]
    public void PersonAndComputerBetInTurn() {
        ToGame();
        Assert.Equal((1, 0), (Count(scene.minor, 1), Count(scene.minor, -1)));
        int taken = Array.IndexOf(scene.minor.bet, 1);
        // A click on a slot that already holds a bet changes no count and draws no reply.
        Run("Bet" + taken);
        Assert.Equal((1, 0), (Count(scene.minor, 1), Count(scene.minor, -1)));
        int free = Array.IndexOf(scene.minor.bet, 0);
        // A free slot takes the person's -1 bet, and O answers at once with a second bet, giving
        // (2, 1).
        Run("Bet" + free);
        Assert.Equal((2, 1), (Count(scene.minor, 1), Count(scene.minor, -1)));
        Assert.Equal("@", TextAt("Game/Bet/Bet" + free + "/TopMinorX"));
        Assert.Equal("@", TextAt("Game/Bet/Bet" + taken + "/SideMinorO"));
    }

    [Fact]
    public void StagesGoMinorMajorPlayAndUndoStepsBackAcrossThem() {
        ToGame();
        BetEverySlot();
        // Sixteen clicks fill the minor stage at four bets a side and the major stage at one each,
        // after which the stage reads Play.
        Assert.Equal(("Play", 4, 4, 1, 1), (scene.bet.stage, Count(scene.minor, 1), Count(scene.minor, -1), Count(scene.major, 1), Count(scene.major, -1)));
        Assert.True(Shown("Game/Bet/Next"));
        Assert.Equal("#", TextAt("Game/Bet/Bet" + Array.IndexOf(scene.major.bet, -1) + "/TopMajorX"));
        Run("Undo");
        Assert.Equal(("Major", 1, 0), (scene.bet.stage, Count(scene.major, 1), Count(scene.major, -1)));
        Assert.False(Shown("Game/Bet/Next"));
        Assert.False(Shown("Game/Bet/Play"));
        Run("Undo");
        Assert.Equal(0, Count(scene.major, 1));
        Assert.True(Shown("Game/Bet/Play"));
        // With Play shown, a Bet click places no major bet on either side.
        Run("Bet" + Array.IndexOf(scene.major.bet, 0), "");
        Assert.Equal(0, Count(scene.major, 1) + Count(scene.major, -1));
        Run("Undo", "Undo", "");
        Assert.Equal(("Minor", 3, 3), (scene.bet.stage, Count(scene.minor, 1), Count(scene.minor, -1)));
        Run("Play");
        Assert.Equal(4, Count(scene.minor, 1));
        Assert.False(Shown("Game/Bet/Play"));
    }

    [Fact]
    public void ClickAfterComputersLastBetOfAStageFallsInTheNextStage() {
        // With X first and one minor bet each, Bet5 is X's only minor bet and the computer's reply
        // closes that stage, so Bet6 becomes X's major bet.
        ToGame("FirstMove/X", "type MinorBetQty 1");
        Run("Bet5", "Bet6", "Bet7");
        Assert.Equal(new[] { 5 }, Slots(scene.minor, -1));
        Assert.Equal(new[] { 6 }, Slots(scene.major, -1));
    }

    [Fact]
    public void UndoWithNoBetChangesNothing() {
        ToGame("PlayerO/Person");
        Run("Undo");
        Assert.Equal((1, "Minor", 1), (scene.bet.numBet, scene.bet.stage, scene.turn.player));
        Assert.Equal(new int[8], scene.minor.bet);
    }
}
