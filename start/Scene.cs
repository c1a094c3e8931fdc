/*
 * Builds the whole scene in code and drives it from text. The constructor creates the canvas, its
 * screens as children, the scripts and the links between them, then leaves Splash as the only
 * screen shown. Line turns one typed line into a Click or a Type, both of which search only under
 * top, the last active child of the canvas, and then runs two frames through Engine.Frame. Show
 * prints what lies under top by paths relative to it, and Find matches a name against the end of a
 * path, so any path Show prints can be typed back. Creation order matters twice: component order
 * sets the order of Start and Update within a frame, and child order decides which screen is top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: builds in code the objects, inspector values and links
/// that the scene would hold (../shared/SCENE.md), wires each button to its calls, runs the frames
/// and takes clicks and typing by the object's name or path.
/// </summary>
public class Scene {
    /// <summary>
    /// These are filled once by the constructor and are public so that code holding the Scene can
    /// reach each script; nothing here reassigns them later.
    /// </summary>
    public GameObject canvas;
    public ScreenFlow screen;
    public Turn turn;
    public Player playerO, playerX;
    public BetType minor, major;
    public Board board, clone;
    public AIPlay compPlay;
    public AIScore compScore;
    public Score score;
    public Profile profile;
    public Game game;
    public Bet bet;
    public Play play;
    public Win win;
    public Options options;
    public Help help;

    /// <summary>
    /// One Sprite object is shared by every board cell, Play's buttonBlank and Help's boardBlank,
    /// so a blank cell is the same instance everywhere, and Show prints it as Blank.
    /// </summary>
    readonly Sprite blank = new Sprite { name = "Blank" };

    public Scene() {
        // The scripts on the canvas are added before any screen exists. Engine.Frame orders
        // behaviours by creation, so the canvas behaviours get Start and Update before any
        // screen's script does.
        canvas = new GameObject("Canvas");
        screen = canvas.AddComponent<ScreenFlow>();
        turn = canvas.AddComponent<Turn>();
        // The numbers 1 and -1 match the values NewGroup gives to the first and second choices of
        // a two-choice group. The sprites, named O and X, are later handed to Help as boardO and
        // boardX.
        playerO = NewPlayer("Player O", 1, "O");
        playerX = NewPlayer("Player X", -1, "X");
        minor = NewBetType("Minor");
        major = NewBetType("Major");
        board = NewBoard(canvas);
        AIBet compBet = canvas.AddComponent<AIBet>();
        compPlay = canvas.AddComponent<AIPlay>();
        compScore = canvas.AddComponent<AIScore>();
        score = canvas.AddComponent<Score>();
        // AIClone is the first child of the canvas, so top passes over it whenever any screen is
        // active. It holds a second Board, separate from board, which is given only to compScore.
        clone = NewBoard(Child(canvas, "AIClone"));

        GameObject splash = Child(canvas, "Splash");
        NewButton(splash, "Start", () => screen.onPress("profile"));

        GameObject profileScreen = Child(canvas, "Profile");
        profile = profileScreen.AddComponent<Profile>();
        profile.profileName = "";
        Text[] profileNames = new Text[3];
        // tag is declared inside the loop, so each listener keeps its own P1, P2 or P3.
        for (int i = 0; i < 3; i++) {
            string tag = "P" + (i + 1);
            profileNames[i] = Label(NewButton(profileScreen, tag, () => profile.setProfileTag(tag)));
        }
        profile.profileName1 = profileNames[0];
        profile.profileName2 = profileNames[1];
        profile.profileName3 = profileNames[2];
        profile.inputName = Child(profileScreen, "Name").AddComponent<InputField>();
        NewButton(profileScreen, "OK", () => {
            profile.setProfileName();
            profile.start();
            profile.setFirst();
            screen.onPress("menu");
        });

        GameObject menu = Child(canvas, "Menu");
        NewButton(menu, "Game", () => {
            game.restart();
            screen.onPress("game");
        });
        NewButton(menu, "Continue", () => screen.onPress("continue"));
        NewButton(menu, "Options", () => screen.onPress("optionsMenu"));
        NewButton(menu, "Help", () => {
            screen.onPress("helpMenu");
            help.resetBoard();
        });
        NewButton(menu, "Profile", () => {
            menu.SetActive(false);
            screen.onPress("profile");
        });
        NewButton(menu, "Power", () => {
            menu.SetActive(false);
            screen.onPress("splash");
        });

        GameObject gameScreen = Child(canvas, "Game");
        game = gameScreen.AddComponent<Game>();
        NewButton(gameScreen, "Options", () => screen.onPress("optionsGame"));
        NewButton(gameScreen, "Help", () => {
            bet.displayHelp();
            screen.onPress("helpGame");
            help.resetBoard();
        });
        // This hides Game without calling ScreenFlow; top then falls to whichever earlier child of
        // the canvas is still active.
        NewButton(gameScreen, "Power", () => gameScreen.SetActive(false));

        GameObject betScreen = Child(gameScreen, "Bet");
        bet = betScreen.AddComponent<Bet>();
        bet.orderMinor = new int[9];
        bet.orderMajor = new int[9];
        bet.blinkO = NewBlink(NewText(betScreen, "TurnO", "O"));
        bet.blinkX = NewBlink(NewText(betScreen, "TurnX", "X"));
        bet.button = new Button[8];
        for (int i = 0; i < 8; i++) {
            // This copy of i is needed because the for variable is shared by all iterations, so
            // without it every Bet button would call pressBet(8).
            int slot = i;
            bet.button[i] = NewButton(betScreen, "Bet" + i, () => bet.pressBet(slot));
            // These are four empty Texts under the button, stored at index i of Bet's arrays. Show
            // skips a Text while its text is empty, so they only appear once a script fills them.
            SlotLabels(bet.button[i].gameObject, i, "Top", bet.displayTopMinorO, bet.displayTopMajorO, bet.displayTopMinorX, bet.displayTopMajorX);
            SlotLabels(bet.button[i].gameObject, i, "Side", bet.displaySideMinorO, bet.displaySideMajorO, bet.displaySideMinorX, bet.displaySideMajorX);
        }
        NewBlink(NewButton(betScreen, "Undo", () => bet.undoBet()));
        bet.buttonPlay = NewBlink(NewButton(betScreen, "Play", () => bet.pressPlay()));
        bet.buttonNext = NewBlink(NewButton(betScreen, "Next", () => {
            screen.onPress("play");
            play.startup();
        }));

        GameObject playScreen = Child(gameScreen, "Play");
        play = playScreen.AddComponent<Play>();
        play.orderPlay = new int[10];
        play.buttonBlank = blank;
        // The listener receives the cell index, 0 to 8, that NewCells captured for that cell.
        play.button = NewCells(playScreen, cell => play.pressMove(cell));
        play.scoreO = NewText(playScreen, "ScoreO", "");
        play.scoreX = NewText(playScreen, "ScoreX", "");
        play.winO = NewText(playScreen, "WinO", "O wins", false);
        play.winX = NewText(playScreen, "WinX", "X wins", false);
        play.bonusO = NewText(playScreen, "BonusO", "", false);
        play.bonusX = NewText(playScreen, "BonusX", "", false);
        play.blinkO = NewBlink(NewText(playScreen, "TurnO", "O"));
        play.blinkX = NewBlink(NewText(playScreen, "TurnX", "X"));
        // The arrays must exist before the loop below fills them by index.
        score.scoreMinorO = new Text[8];
        score.scoreMajorO = new Text[8];
        score.scoreMinorX = new Text[8];
        score.scoreMajorX = new Text[8];
        for (int i = 0; i < 8; i++) {
            // Each Slot object groups Bet's play labels and Score's labels for one index, so their
            // paths read as Slot3/PlayMinorO or Slot3/ScoreMinorO.
            GameObject slot = Child(playScreen, "Slot" + i);
            SlotLabels(slot, i, "Play", bet.displayPlayMinorO, bet.displayPlayMajorO, bet.displayPlayMinorX, bet.displayPlayMajorX);
            SlotLabels(slot, i, "Score", score.scoreMinorO, score.scoreMajorO, score.scoreMinorX, score.scoreMajorX);
        }
        NewBlink(NewButton(playScreen, "Undo", () => play.undoPlay()));
        play.buttonPlay = NewBlink(NewButton(playScreen, "Play", () => play.pressPlay()));
        play.buttonNext = NewBlink(NewButton(playScreen, "Next", () => screen.onPress("win")));
        // Hiding an active object fires no OnEnable, so Play stays quietly hidden under Game until
        // it is shown.
        playScreen.SetActive(false);

        GameObject winScreen = Child(gameScreen, "Win");
        win = winScreen.AddComponent<Win>();
        win.winO = NewText(winScreen, "WinO", "");
        win.winX = NewText(winScreen, "WinX", "");
        win.scoreO = NewText(winScreen, "ScoreO", "");
        win.scoreX = NewText(winScreen, "ScoreX", "");
        win.winner = NewText(winScreen, "Winner", "", false);
        win.blinkWinner = NewBlink(win.winner);
        win.buttonContinue = NewButton(winScreen, "Continue", () => {
            win.pressNext();
            bet.restart();
            screen.onPress("gameContinue");
        });
        // The Label is added before NewBlink, yet the blink's graph is still the button's Image.
        // NewButton added that Graphic first, and GetComponent returns the first match.
        win.continueMatch = Label(win.buttonContinue);
        win.blinkContinue = NewBlink(win.buttonContinue);
        win.buttonNext = NewButton(winScreen, "Next", () => {
            game.restart();
            screen.onPress("gameContinue");
        });
        win.nextGame = Label(win.buttonNext);
        win.blinkNext = NewBlink(win.buttonNext);
        // Only the Next button is hidden here, while its parent Win screen is still active; the
        // next line hides Win itself.
        win.buttonNext.gameObject.SetActive(false);
        win.buttonBack = NewButton(winScreen, "Back", () => win.pressBack());
        winScreen.SetActive(false);

        GameObject optionsScreen = Child(canvas, "Options");
        options = optionsScreen.AddComponent<Options>();
        options.profileTag = "";
        options.firstMoveGroup = NewGroup(optionsScreen, "FirstMove", "O", "X");
        options.playerOGroup = NewGroup(optionsScreen, "PlayerO", "Person", "Computer");
        options.playerXGroup = NewGroup(optionsScreen, "PlayerX", "Person", "Computer");
        options.computerOLvlGroup = NewGroup(optionsScreen, "LevelO", "1", "2", "3");
        options.computerXLvlGroup = NewGroup(optionsScreen, "LevelX", "1", "2", "3");
        // Each value holds both a Text and an InputField on one object. Show prints only the
        // field, in brackets, because it skips a Text that has an InputField beside it.
        options.minorBetQtyButton = NewValue(optionsScreen, "MinorBetQty", 1, 4);
        options.minorBetPtsButton = NewValue(optionsScreen, "MinorBetPts", 1, 99);
        options.majorBetQtyButton = NewValue(optionsScreen, "MajorBetQty", 1, 4);
        options.majorBetPtsButton = NewValue(optionsScreen, "MajorBetPts", 1, 99);
        options.t3PtsButton = NewValue(optionsScreen, "T3Pts", 0, 99);
        options.matchQtyButton = NewValue(optionsScreen, "MatchQty", 1, 8);
        options.matchPtsButton = NewValue(optionsScreen, "MatchPts", 1, 999);
        options.altPlayerO = NewBlink(NewText(optionsScreen, "AltO", "O"));
        options.altPlayerX = NewBlink(NewText(optionsScreen, "AltX", "X"));
        NewButton(optionsScreen, "Alt", () => options.pressAlt());
        NewButton(optionsScreen, "Save", () => options.pressSave());
        NewButton(optionsScreen, "Default", () => options.pressLoad());
        // Cancel and OK both pass optionsGame to offPress, whichever screen opened Options.
        NewButton(optionsScreen, "Cancel", () => {
            options.pressCancel();
            screen.offPress("optionsGame");
        });
        NewButton(optionsScreen, "OK", () => {
            options.pressOK();
            screen.offPress("optionsGame");
        });
        NewButton(optionsScreen, "Help", () => {
            screen.onPress("helpOptions");
            help.resetBoard();
        });
        // Limit is a child of Options, so while it is active it shows as part of the Options
        // screen, not as a screen of its own, and its Close button joins Options' buttons.
        GameObject limit = Child(optionsScreen, "Limit");
        options.limit = limit.transform;
        options.warning = NewText(limit, "Warning", "");
        NewButton(limit, "Close", () => limit.SetActive(false));
        limit.SetActive(false);

        GameObject helpScreen = Child(canvas, "Help");
        help = helpScreen.AddComponent<Help>();
        help.order = new int[] { 0, 0, 1, 4, 2, 8 };
        help.player = 1;
        help.boardO = playerO.sprite;
        help.boardX = playerX.sprite;
        help.boardBlank = blank;
        help.backLightDark = new Sprite { name = "BackLightDark" };
        help.backDarkLight = new Sprite { name = "BackDarkLight" };
        GameObject boardPage = Child(helpScreen, "Board");
        GameObject trigramPage = Child(helpScreen, "Trigram");
        // This puts the pages back to Board before hiding Help, so the next opening starts on the
        // board page. The Close button and the Done button both use it.
        Action closeHelp = () => {
            trigramPage.SetActive(false);
            boardPage.SetActive(true);
            helpScreen.SetActive(false);
        };
        // A null press leaves the help cells with no listener: they still count as clickable, but
        // a click on one runs nothing.
        help.buttonBoard = NewCells(boardPage, null);
        help.is048 = NewImage(boardPage, "Is048");
        help.is048.gameObject.SetActive(false);
        help.isTicTacToe = NewText(boardPage, "IsTicTacToe", "0-4-8 is a line", false);
        help.button2Play = NewBlink(NewButton(boardPage, "Play", () => help.playBoard()));
        help.button2Screen = NewBlink(NewButton(boardPage, "Next", () => {
            boardPage.SetActive(false);
            trigramPage.SetActive(true);
            help.resetExample();
        }));
        help.button2Screen.gameObject.SetActive(false);
        help.iScreen4 = NewImage(trigramPage, "Screen4");
        // This replaces the sprite that NewImage gave, so Show prints BackLightDark for this
        // image.
        help.iScreen4.sprite = help.backLightDark;
        help.trigram = NewText(trigramPage, "Trigram", "A trigram is three cells in a line");
        help.triArrow = new Blink[3];
        help.triText = new Blink[3];
        for (int i = 0; i < 3; i++) {
            help.triArrow[i] = NewBlink(NewImage(trigramPage, "Arrow" + (i + 1)));
            help.triArrow[i].gameObject.SetActive(false);
            help.triText[i] = NewBlink(NewText(trigramPage, "Tip" + (i + 1), "Trigram " + (i + 1), false));
        }
        help.button4Play = NewBlink(NewButton(trigramPage, "Play", () => help.pressExample()));
        help.button4Screen = NewBlink(NewButton(trigramPage, "Done", closeHelp));
        help.button4Screen.gameObject.SetActive(false);
        trigramPage.SetActive(false);
        NewButton(helpScreen, "Close", closeHelp);

        // screenGame and screenContinue are the same Transform.
        screen.screenSplash = splash.transform;
        screen.screenProfile = profileScreen.transform;
        screen.screenMenu = menu.transform;
        screen.screenGame = gameScreen.transform;
        screen.screenContinue = gameScreen.transform;
        screen.screenOptions = optionsScreen.transform;
        screen.screenHelp = helpScreen.transform;
        screen.screenBet = betScreen.transform;
        screen.screenPlay = playScreen.transform;
        screen.screenWin = winScreen.transform;
        screen.screenCurrent = new Transform[] { splash.transform, splash.transform, splash.transform, menu.transform, gameScreen.transform, betScreen.transform, helpScreen.transform };
        // Wiring after everything is built works because the constructor runs no script code: no
        // frame has run yet, and every SetActive here hides, so no OnEnable fires.
        board.play = play;
        board.turn = turn;
        board.score = score;
        compPlay.compScore = compScore;
        compPlay.iPlay = play;
        compPlay.iBoard = board;
        compScore.iWin = win;
        compScore.clone = clone;
        score.board = board;
        profile.iOptions = options;
        game.iScreen = screen;
        game.iProfile = profile;
        game.iOptions = options;
        game.iBet = bet;
        game.iPlay = play;
        game.iWin = win;
        game.compPlay = compPlay;
        bet.iPlay = play;
        bet.iTurn = turn;
        bet.compBet = compBet;
        play.iScreen = screen;
        play.iTurn = turn;
        play.iBet = bet;
        play.iBoard = board;
        play.iScore = score;
        play.iWin = win;
        play.compPlay = compPlay;
        play.compScore = compScore;
        win.iScreen = screen;
        win.turn = turn;
        win.game = game;
        win.play = play;
        win.bet = bet;
        win.score = score;
        // These screens are hidden last, after every link is set, and Splash stays active, so it
        // is top when Program first shows the scene. A script on these screens gets Start only in
        // the first frame after it becomes active, and the OnEnable fired by SetActive(true) comes
        // before that Start.
        foreach (GameObject hidden in new[] { profileScreen, menu, gameScreen, optionsScreen, helpScreen }) {
            hidden.SetActive(false);
        }
    }

    /// <summary>The screen drawn over the others: the last active child of the canvas.</summary>
    public Transform top {
        // This walks every child and keeps the last active one, so with Game and Options both
        // active, Options, created later, is top. AIClone is a child too, so it becomes top when
        // every screen is hidden; the result is null only when no child is active.
        get {
            Transform found = null;
            for (int i = 0; i < canvas.transform.childCount; i++) {
                if (canvas.transform.GetChild(i).gameObject.activeSelf) {
                    found = canvas.transform.GetChild(i);
                }
            }
            return found;
        }
    }

    /// <summary>The frames run after each line.</summary>
    public const int FramesPerLine = 2;

    public void Frame() {
        // Only behaviours below the canvas run, so Start and Update reach every script built here
        // and nothing else.
        Engine.Frame(canvas);
    }

    /// <summary>Clicks the first button of that name or path that a person could click; else says why not.</summary>
    public string Click(string name) {
        // A button that exists but is not interactable gets the same cannot-click answer as a
        // missing one.
        Button button = Find<Button>(name, b => b.interactable);
        if (button == null) {
            return "cannot click " + name;
        }
        // Listeners run in the order they were added; every button built here has at most one.
        button.onClick.Invoke();
        return null;
    }

    /// <summary>Types into the input field of that name or path and ends the edit.</summary>
    public string Type(string name, string text) {
        InputField input = Find<InputField>(name, i => true);
        if (input == null) {
            return "cannot type into " + name;
        }
        // The text is set before onEndEdit fires, so a listener that reads the field and one that
        // reads the argument see the same value.
        input.text = text;
        input.onEndEdit.Invoke(text);
        return null;
    }

    /// <summary>
    /// One typed line: a button's name, "type NAME TEXT", or nothing; then the frames that pass before a
    /// person can click again, so that a step one frame begins (Bet's stage change, Play's end) is finished.
    /// </summary>
    public string Line(string line) {
        string said = null;
        // StartsWith is checked on the raw line, so a leading space turns the line into a click on
        // a button named after the whole trimmed line.
        if (line.StartsWith("type ")) {
            // Splitting into at most three parts keeps spaces in the text: "type Name Ann Lee"
            // gives type, Name and "Ann Lee", while "type Name" gives two parts and types an empty
            // text.
            string[] words = line.Split(' ', 3);
            said = Type(words[1], words.Length > 2 ? words[2] : "");
        }
        else if (line.Trim() != "") {
            said = Click(line.Trim());
        }
        // Frames run even after an empty line or a failed click, so an empty line simply lets time
        // pass. At 0.25 seconds per frame, each line moves Time.time on by 0.5.
        for (int i = 0; i < FramesPerLine; i++) {
            Frame();
        }
        return said;
    }

    /// <summary>
    /// The top-most screen as a person sees it: each active text, cell sprite and input field, then
    /// the buttons that can be clicked. A text marked * is blinking.
    /// </summary>
    public string Show() {
        StringBuilder shown = new StringBuilder("== " + top.gameObject.name + " ==\n");
        // Components come depth first from top, top's own first, so the printed lines follow build
        // order; hidden objects and everything under them are left out.
        foreach (Component c in top.GetComponentsInChildren<Component>().Where(c => c.gameObject.activeInHierarchy)) {
            Blink blink = c.GetComponent<Blink>();
            string mark = blink != null && blink.nextBlink && !blink.stopBlink ? " *" : "";
            // Empty texts are skipped, which hides unfilled slot labels and button labels, and a
            // Text that shares an object with an InputField is left to the input line below.
            if (c is Text text && text.text != "" && c.GetComponent<InputField>() == null) {
                shown.AppendLine(PathIn(top, c) + ": " + text.text + mark);
            }
            // Buttons made by NewButton carry an Image with no sprite, so only cells and images
            // that were given a sprite are listed.
            if (c is Image image && image.sprite != null) {
                shown.AppendLine(PathIn(top, c) + ": " + image.sprite.name);
            }
            if (c is InputField input) {
                shown.AppendLine(PathIn(top, c) + ": [" + input.text + "]");
            }
        }
        // Buttons are listed by the same paths relative to top, and Click accepts any of them
        // because Find matches the end of a path.
        IEnumerable<string> buttons = top.GetComponentsInChildren<Button>().Where(b => b.gameObject.activeInHierarchy && b.interactable).Select(b => PathIn(top, b));
        return shown.AppendLine("buttons: " + string.Join(" ", buttons)).ToString();
    }

    /// <summary>The object's path below the canvas, e.g. Game/Bet/Bet0.</summary>
    public string PathOf(Component c) => PathIn(canvas.transform, c);

    static string PathIn(Transform root, Component c) {
        // For example, Bet0 under Game/Bet with root Game gives Bet/Bet0. The root's own name is
        // never included, and if the root is not an ancestor, the walk runs up to the top of the
        // hierarchy.
        string path = c.gameObject.name;
        for (Transform t = c.transform.parent; t != null && t != root; t = t.parent) {
            path = t.gameObject.name + "/" + path;
        }
        return path;
    }

    /// <summary>The first one named so, active in the hierarchy and on the top-most screen, that passes the test.</summary>
    T Find<T>(string name, Func<T, bool> test) where T : Component {
        // The leading slash makes the match cover whole names: Bet0 or Bet/Bet0 finds
        // Game/Bet/Bet0, but et0 does not. When several objects match, the first in depth-first
        // order wins.
        return top.GetComponentsInChildren<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy && test(c) && ("/" + PathOf(c)).EndsWith("/" + name));
    }

    static GameObject Child(GameObject parent, string name) {
        GameObject child = new GameObject(name);
        // Setting parent appends to the parent's children, so siblings keep their build order,
        // which top and every depth-first search here rely on.
        child.transform.parent = parent.transform;
        return child;
    }

    Player NewPlayer(string name, int num, string sprite) {
        Player player = canvas.AddComponent<Player>();
        player.namePlayer = name;
        player.num = num;
        // Each player gets its own Sprite object, named by its mark.
        player.sprite = new Sprite { name = sprite };
        return player;
    }

    BetType NewBetType(string name) {
        BetType type = canvas.AddComponent<BetType>();
        type.nameBetType = name;
        // There are eight entries, one for each bet slot and each Bet button.
        type.bet = new int[8];
        return type;
    }

    static Board NewBoard(GameObject holder) {
        Board newBoard = holder.AddComponent<Board>();
        newBoard.player = new int[9];
        newBoard.move = new int[10];
        return newBoard;
    }

    static Text NewText(GameObject parent, string name, string content, bool active = true) {
        GameObject holder = Child(parent, name);
        Text text = holder.AddComponent<Text>();
        text.text = content;
        // Hiding an active object calls no OnEnable, so a text built hidden simply stays out of
        // Show until a script activates it.
        holder.SetActive(active);
        return text;
    }

    static Image NewImage(GameObject parent, string name) {
        Image image = Child(parent, name).AddComponent<Image>();
        image.sprite = new Sprite { name = name };
        return image;
    }

    /// <summary>A text on the object's own, as a button's label is.</summary>
    static Text Label(Component on) {
        // The label starts empty, so Show does not print it until a script sets its text.
        return on.gameObject.AddComponent<Text>();
    }

    static Button NewButton(GameObject parent, string name, Action click) {
        GameObject holder = Child(parent, name);
        holder.AddComponent<Image>();
        Button button = holder.AddComponent<Button>();
        if (click != null) {
            button.onClick.AddListener(click);
        }
        return button;
    }

    /// <summary>A Blink on the object, its graph set to the object's own graphic as the inspector would.</summary>
    static Blink NewBlink(Component on) {
        Blink blink = on.gameObject.AddComponent<Blink>();
        // This takes the first Graphic on the object: the Text for a text, and for a button the
        // Image that NewButton added before any Label.
        blink.graph = on.GetComponent<Graphic>();
        return blink;
    }

    Button[] NewCells(GameObject parent, Action<int> press) {
        Button[] cells = new Button[9];
        for (int i = 0; i < 9; i++) {
            int cell = i;
            cells[i] = NewButton(parent, "Cell" + i, press == null ? null : () => press(cell));
            // All nine cells start on the shared blank sprite.
            cells[i].image.sprite = blank;
        }
        return cells;
    }

    static void SlotLabels(GameObject parent, int slot, string kind, Text[] minorO, Text[] majorO, Text[] minorX, Text[] majorX) {
        minorO[slot] = NewText(parent, kind + "MinorO", "");
        majorO[slot] = NewText(parent, kind + "MajorO", "");
        minorX[slot] = NewText(parent, kind + "MinorX", "");
        majorX[slot] = NewText(parent, kind + "MajorX", "");
    }

    ButtonOptionsGroup NewGroup(GameObject parent, string name, params string[] choices) {
        ButtonOptionsGroup group = Child(parent, name).AddComponent<ButtonOptionsGroup>();
        group.unselectColor = Color.black;
        group.buttonGroup = new ButtonOptionsSelect[choices.Length];
        for (int i = 0; i < choices.Length; i++) {
            Button button = NewButton(group.gameObject, choices[i], null);
            ButtonOptionsSelect select = button.gameObject.AddComponent<ButtonOptionsSelect>();
            // pressSelect is the button's only listener, since NewButton was given no click.
            button.onClick.AddListener(select.pressSelect);
            select.buttonGroup = group;
            select.buttonSelect = button;
            select.buttonName = Label(button);
            select.customColor = Color.blue;
            // Two choices stand for 1 and -1 (O and X, person and computer); three for the levels.
            select.value = choices.Length == 2 ? 1 - 2 * i : i + 1;
            group.buttonGroup[i] = select;
        }
        return group;
    }

    ButtonOptionsValue NewValue(GameObject parent, string name, int min, int max) {
        GameObject holder = Child(parent, name);
        ButtonOptionsValue value = holder.AddComponent<ButtonOptionsValue>();
        // NewValue is only called after options has been added, so each value holds the live
        // Options script; called any earlier, it would hold null.
        value.iOptions = options;
        value.min = min;
        value.max = max;
        // The output Text is added before the InputField, so GetComponent<Text> on this object
        // returns it.
        value.output = holder.AddComponent<Text>();
        value.input = holder.AddComponent<InputField>();
        NewButton(holder, "Less", () => value.pressLess());
        NewButton(holder, "More", () => value.pressMore());
        return value;
    }
}
