/*
 * Covers the screens around a game: moving between them by name, profiles and their saved names,
 * and the help that a profile's first game opens. It also covers the help's worked examples,
 * blinking text, and the table of terminal positions that the computer's search writes and reads
 * back. Restarts come from NewProcess, which clears statics and rereads the test's own preferences
 * file, so anything that survives one was saved there.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest {
    [Fact]
    public void EachScreenNameShowsItsScreen() {
        // A new scene opens on the splash.
        Assert.Equal("Splash", Top);
        Run("Start");
        Assert.Equal("Profile", Top);
        Run("OK");
        Assert.Equal("Menu", Top);
        Run("Options");
        Assert.Equal("Options", Top);
        Run("Help");
        Assert.Equal("Help", Top);
        Run("Close");
        Assert.Equal("Options", Top);
        Run("Cancel");
        Assert.Equal("Menu", Top);
        Run("Help");
        Assert.Equal("Help", Top);
        // A profile's first game opens help first, so Game is clicked again after Close.
        Run("Close", "Game", "Close", "Game");
        Assert.Equal("Game", Top);
        Run("Options");
        Assert.Equal("Options", Top);
        Run("OK");
        Assert.Equal("Game", Top);
        Run("Help");
        Assert.Equal("Help", Top);
        Run("Close");
        Assert.Equal("Game", Top);
        // Power from a game goes to the menu, where Continue returns to the same game.
        Run("Power");
        Assert.Equal("Menu", Top);
        Run("Continue");
        Assert.Equal("Game", Top);
        Run("Power", "Profile");
        Assert.Equal("Profile", Top);
        // Power from the menu goes back to the splash, where Game cannot be clicked.
        Run("OK", "Power");
        Assert.Equal("Splash", Top);
        Assert.Equal("cannot click Game", scene.Line("Game"));
    }

    [Fact]
    public void AProfileNameIsSavedAndSurvivesARestart() {
        // The P2 name typed before OK is saved, while P1 keeps its default label.
        Run("Start", "P2", "type Name Ann", "OK", "Profile");
        Assert.Equal("Ann", TextAt("Profile/P2"));
        Assert.Equal("Profile 1", TextAt("Profile/P1"));
        scene = NewProcess();
        Run("Start");
        Assert.Equal("Ann", TextAt("Profile/P2"));
        Run("P2");
        Assert.Equal("Ann", At<InputField>("Profile/Name").text);
        // Typing an empty name makes the P2 label read " Player 2".
        Run("type Name ", "OK", "Profile");
        Assert.Equal(" Player 2", TextAt("Profile/P2"));
        // testResetPrefs removes the saved name key.
        scene.profile.testResetPrefs();
        Assert.False(PlayerPrefs.HasKey("P2 Profile Name"));
    }

    [Fact]
    public void OnlyAProfilesFirstGameOpensHelp() {
        ToMenu();
        Run("Game");
        Assert.Equal("Help", Top);
        Run("Close", "Game");
        Assert.Equal("Game", Top);
        // After a restart the same profile goes straight to the game, so the first-game mark is
        // kept in preferences.
        scene = NewProcess();
        Run("Start", "P1", "OK", "Game");
        Assert.Equal("Game", Top);
    }

    [Fact]
    public void HelpPlaysItsExamples() {
        ToMenu();
        Run("Help");
        // Five Play presses step through the example moves without showing the Is048 label.
        for (int i = 0; i < 5; i++) {
            Assert.False(Shown("Help/Board/Is048"));
            Run("Play");
        }
        // By then O is on cells 0 and 4, X on 1 and 2, and O also on 8.
        Assert.Equal("OXOX", string.Concat(scene.help.buttonBoard[0].image.sprite.name, scene.help.buttonBoard[1].image.sprite.name,
            scene.help.buttonBoard[4].image.sprite.name, scene.help.buttonBoard[2].image.sprite.name));
        Assert.Equal("O", scene.help.buttonBoard[8].image.sprite.name);
        // The sixth press shows the Is048 and IsTicTacToe labels and hides Play.
        Run("Play");
        Assert.True(Shown("Help/Board/Is048") && Shown("Help/Board/IsTicTacToe") && !Shown("Help/Board/Play"));
        Run("Next");
        // Each of the three trigram steps shows its arrow and tip, and Done stays hidden until all
        // three have shown.
        for (int i = 1; i <= 3; i++) {
            Run("Play");
            Assert.True(Shown("Help/Trigram/Arrow" + i) && Shown("Help/Trigram/Tip" + i));
            Assert.False(Shown("Help/Trigram/Done"));
        }
        Run("Play");
        Assert.False(Shown("Help/Trigram/Arrow3"));
        Run("Done");
        Assert.Equal("Menu", Top);
        // Opened during a game, help sets every top minor O and side minor X label to @ and every
        // top major X and side major O label to #.
        Run("Game", "Close", "Game", "Help");
        foreach (Text[] labels in new[] { scene.bet.displayTopMinorO, scene.bet.displaySideMinorX }) {
            Assert.All(labels, label => Assert.Equal("@", label.text));
        }
        foreach (Text[] labels in new[] { scene.bet.displayTopMajorX, scene.bet.displaySideMajorO }) {
            Assert.All(labels, label => Assert.Equal("#", label.text));
        }
    }

    [Fact]
    public void ABlinkingTextFlashesUntilStopped() {
        ToMenu();
        Run("Options");
        Text alt = At<Text>("Options/AltO");
        HashSet<float> alphas = new HashSet<float>();
        // Each empty line runs one frame; over four frames the Alt label's alpha takes both 0 and
        // 1.
        for (int i = 0; i < 4; i++) {
            Run("");
            alphas.Add(alt.color.a);
        }
        Assert.Equal(new float[] { 0, 1 }, alphas.OrderBy(a => a));
        // Pressing Alt stops the blink and leaves the label fully opaque over the next frames.
        Run("Alt", "", "", "");
        Assert.Equal(1, alt.color.a);
    }

    [Fact]
    public void ThePositionTableIsWrittenAndReadBack() {
        // The table file is written to and read from the working directory, so that directory is
        // set to the test's own folder, which Dispose deletes.
        Directory.SetCurrentDirectory(dir);
        scene.compScore.linkObject();
        scene.compPlay.buildList(5);
        // After duplicates are removed the file exists, and each position appears once, compared
        // by its player array.
        scene.compPlay.removeDupe();
        Assert.True(File.Exists("TerminalPositions.xml"));
        int positions = scene.compPlay.posiBoards.Count;
        Assert.True(positions > 0);
        Assert.Equal(positions, scene.compPlay.posiBoards.Select(b => string.Join(",", b.player)).Distinct().Count());
        // After restart, a second build of the same depth gives win and loss lists that together
        // hold every written position.
        scene.compPlay.restart();
        scene.compPlay.buildList(5);
        Assert.Equal(positions, scene.compPlay.posiWinBoards.Count + scene.compPlay.posLossBoards.Count);
        Assert.NotEmpty(scene.compPlay.posiWinBoards);
    }
}
