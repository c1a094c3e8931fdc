using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A scene built by the start, on a preferences file of the test's own, with the scripts' statics as a
/// new process has them.
/// </summary>
public abstract class SceneTest : IDisposable {
    protected readonly string dir = Directory.CreateTempSubdirectory().FullName;
    protected Scene scene;

    protected SceneTest() {
        PlayerPrefs.path = Path.Combine(dir, "prefs.json");
        scene = NewProcess();
    }

    /// <summary>A restart: statics afresh, preferences read again from their file, a new scene after one frame.</summary>
    protected Scene NewProcess() {
        foreach (Type type in typeof(Options).Assembly.GetTypes().Where(t => !t.Name.StartsWith("<"))) {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral)) {
                field.SetValue(null, null);
            }
            type.TypeInitializer?.Invoke(null, null);
        }
        PlayerPrefs.path = PlayerPrefs.path;
        Scene fresh = new Scene();
        fresh.Frame();
        return fresh;
    }

    /// <summary>Each line as a person types it; each must reach its button.</summary>
    protected void Run(params string[] lines) {
        foreach (string line in lines) {
            Assert.Null(scene.Line(line));
        }
    }

    protected string Top => scene.top.gameObject.name;

    protected T At<T>(string path) where T : Component => scene.canvas.transform.GetComponentsInChildren<T>().First(c => scene.PathOf(c) == path);

    protected string TextAt(string path) => At<Text>(path).text;

    protected bool Shown(string path) => At<Transform>(path).gameObject.activeInHierarchy;

    protected string Cells => string.Concat(scene.play.button.Select(b => b.image.sprite.name[0]));

    /// <summary>From the splash to the menu with profile P1.</summary>
    protected void ToMenu(params string[] options) {
        Run("Start", "P1", "OK");
        if (options.Length > 0) {
            Run("Options");
            Run(options);
            Run("OK");
        }
    }

    /// <summary>To the bet screen of a first game, past the help that a new profile's first game opens.</summary>
    protected void ToGame(params string[] options) {
        ToMenu(options);
        Run("Game", "Close", "Game");
    }

    /// <summary>Both sides people, one bet of each kind; with O first: O minor OOO, X minor XXX, O major OXO, X major XOX.</summary>
    protected void ToBoard(params string[] options) {
        ToGame(new[] { "PlayerO/Person", "type MinorBetQty 1" }.Concat(options).ToArray());
        Run("Bet0", "Bet7", "Bet2", "Bet5", "Next");
    }

    /// <summary>Clicks every bet slot in turn, twice: with the default quantities, all the bets that a person places.</summary>
    protected void BetEverySlot() {
        for (int i = 0; i < 16; i++) {
            Run("Bet" + i % 8);
        }
    }

    public void Dispose() {
        Directory.Delete(dir, true);
    }
}
