/*
 * Drives the options screen through its buttons and typed fields, checking both the field texts
 * and the static Options values. Edits stay on the screen until OK copies them into Options;
 * Cancel drops them and Save writes them to preferences. Input that is not a number or lies out of
 * range is held back, and crossing a bound shows a Limit warning with the allowed range.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OptionsTests : SceneTest {
    /// <summary>
    /// Reads the text now in the named input field, which can differ from the applied value in
    /// Options.
    /// </summary>
    string Value(string name) => At<InputField>("Options/" + name).text;

    [Fact]
    public void EachGroupTakesTheChoiceMade() {
        ToMenu("FirstMove/X", "PlayerO/Person", "PlayerX/Computer", "LevelO/1", "LevelX/3");
        // FirstMove/X maps to -1, Person to 1 and Computer to -1.
        Assert.Equal((-1, 1, -1, 1, 3), (Options.firstMove, Options.playerOType, Options.playerXType, Options.computerOLvl, Options.computerXLvl));
        Run("Options");
        // The level already chosen is the one button of its group that cannot be pressed.
        Assert.False(At<Button>("Options/LevelX/3").interactable);
        Assert.True(At<Button>("Options/LevelX/2").interactable);
    }

    [Fact]
    public void ValuesKeepToTheirBounds() {
        ToMenu();
        // More on the default of 4 stays at the top bound and opens the warning.
        Run("Options", "MinorBetQty/More");
        Assert.Equal("4", Value("MinorBetQty"));
        Assert.Equal("LIMIT: Mininum (1) Maximum (4)", TextAt("Options/Limit/Warning"));
        Run("Close", "MinorBetQty/Less");
        Assert.False(Shown("Options/Limit"));
        Assert.Equal("3", Value("MinorBetQty"));
        Run("type T3Pts 0", "T3Pts/Less");
        Assert.Equal("0", Value("T3Pts"));
        Assert.True(Shown("Options/Limit"));
        Run("Close", "type MatchPts 120");
        Assert.Equal("120", Value("MatchPts"));
        // A non-number leaves the last accepted 120, and 9, above the bound of 8, leaves the 3 in
        // place.
        Run("type MatchPts many", "type MatchQty 9");
        Assert.Equal("120", Value("MatchPts"));
        Assert.Equal("3", Value("MatchQty"));
        Assert.Equal("LIMIT: Mininum (1) Maximum (8)", TextAt("Options/Limit/Warning"));
        Run("Close", "OK");
        Assert.Equal((3, 0, 120, 3), (Options.minorBetQty, Options.t3Pts, Options.matchPts, Options.matchQty));
    }

    [Fact]
    public void OnlyOKAppliesAndOnlySaveWrites() {
        ToMenu();
        Run("Options", "type MinorBetQty 2", "Alt", "Cancel");
        Assert.Equal((4, -1), (Options.minorBetQty, Options.altPlay));
        Run("Options");
        Assert.Equal("4", Value("MinorBetQty"));
        Run("type MinorBetQty 2", "Alt", "OK");
        Assert.Equal((2, 1), (Options.minorBetQty, Options.altPlay));
        // Default refills the fields with the defaults but leaves the applied 2 in Options until
        // OK.
        Run("Options", "Default");
        Assert.Equal("4", Value("MinorBetQty"));
        Assert.Equal(2, Options.minorBetQty);
        // Save writes the typed 50 under the profile's key while the applied match points stay at
        // 75.
        Run("type MatchPts 50", "Save");
        Assert.Equal(50, PlayerPrefs.GetInt("P1 Match Pts"));
        Assert.Equal(75, Options.matchPts);
        // Reopening the options refills the fields from Options, so the 3 typed before Help is
        // gone.
        Run("Cancel", "Game", "Close", "Game", "Options", "type MinorBetQty 3", "Help", "Close", "Options");
        Assert.Equal("2", Value("MinorBetQty"));
    }

    [Fact]
    public void TheNextGameUsesWhatOKApplied() {
        ToGame("PlayerO/Person", "type MinorBetQty 2");
        Run("Bet0", "Bet1", "Bet2");
        Assert.Equal("Minor", scene.bet.stage);
        Run("Bet3");
        // With O a person and two minor bets a side, the fourth click, X's second bet, ends the
        // minor stage.
        Assert.Equal("Major", scene.bet.stage);
        Assert.Equal(new[] { 1, -1, 1, -1, 0, 0, 0, 0 }, scene.minor.bet);
    }
}
