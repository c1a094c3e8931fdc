/*
 * Runs the betting phase, in which players 1 and -1 take turns claiming slots, first in the Minor
 * BetType and then in the Major one, before the stage becomes Play. Each claim is stored in the
 * stage's BetType, logged in orderMinor or orderMajor at the current numBet, and shown as '@' or
 * '#' in that player's texts. Every frame, Update blinks the current player's marker, advances the
 * stage from numBet and, for a player whose type is -1, picks a slot through compBet. undoBet
 * walks the same counters backwards and pauses computer picks until pressPlay. restart must run
 * before any betting, because it binds minor and major.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bet : MonoBehaviour {
    public Play iPlay;
    public Turn iTurn;

    public BetType minor, major;
    public AIBet compBet;

    public Blink blinkO, blinkX, buttonPlay, buttonNext;
    public UnityEngine.UI.Button[] button;

    public Text[] displayTopMinorO = new Text[8];
    public Text[] displayTopMajorO = new Text[8];
    public Text[] displayTopMinorX = new Text[8];
    public Text[] displayTopMajorX = new Text[8];

    public Text[] displaySideMinorO = new Text[8];
    public Text[] displaySideMajorO = new Text[8];
    public Text[] displaySideMinorX = new Text[8];
    public Text[] displaySideMajorX = new Text[8];

    public Text[] displayPlayMinorO = new Text[8];
    public Text[] displayPlayMajorO = new Text[8];
    public Text[] displayPlayMinorX = new Text[8];
    public Text[] displayPlayMajorX = new Text[8];

    /// <summary>
    /// Holds "Minor", "Major" or "Play". Update moves it forward, undoBet moves it back, and
    /// restart sets it to Minor.
    /// </summary>
    public string stage;
    /// <summary>
    /// Counts from 1 within the current stage, and exceeds twice the stage quantity once both
    /// players have finished betting.
    /// </summary>
    public int numBet;
    /// <summary>
    /// Indexed by numBet, so index 0 stays unused and each array needs at least twice the quantity
    /// plus one elements; undoBet reads each entry back to find the slot to clear.
    /// </summary>
    public int[] orderMinor, orderMajor;

    /// <summary>
    /// compTurn is raised on every frame while the current player's type is -1, and one computer
    /// pick consumes it. compPause holds that pick back after an undo until pressBet or pressPlay
    /// clears it.
    /// </summary>
    public bool compTurn, compPause;

    // Use this for initialization
    void Start() {
        startup();
    }

    // Update is called once per frame
    void Update() {
        if (iTurn.player == 1) {
            if (Options.playerOType == -1) {
                compTurn = true;
            }
            blinkO.blink();
            blinkX.stop();
        }

        if (iTurn.player == -1) {
            if (Options.playerXType == -1) {
                compTurn = true;
            }
            blinkO.stop();
            blinkX.blink();
        }
        // Example: with minorBetQty 3, bets 1 to 6 alternate between the players and numBet 7
        // switches to Major. If both quantities are 0, the stage goes from Minor to Play in a
        // single frame.
        if ((stage == "Minor") && (numBet > Options.minorBetQty * 2)) {
            stage = "Major";
            numBet = 1;
        }
        if ((stage == "Major") && (numBet > Options.majorBetQty * 2)) {
            stage = "Play";
            numBet = 1;
        }
        // In Play, this stops the blinking that the blocks above started on the same frame and
        // blinks the next button instead.
        if (stage == "Play") {
            buttonNext.gameObject.SetActive(true);
            blinkO.stop();
            blinkX.stop();
            buttonNext.blink();
        }
        // Runs after the stage checks, so a pick made on the frame a stage ends goes to the new
        // stage. In Play, numOrder stays -1, the loop exits at once and playBet ignores the value.
        if (compTurn && !compPause) {
            compTurn = false;
            int numOrder = -1;
            // Asks compBet again, at the level set for the current player, whenever it returns a
            // slot already taken in the current stage.
            while (true) {
                if (stage == "Minor") {
                    if (iTurn.player == 1) {
                        numOrder = compBet.compMove(Options.computerOLvl, Options.firstMove, iTurn.player, minor);
                    }
                    else if (iTurn.player == -1) {
                        numOrder = compBet.compMove(Options.computerXLvl, Options.firstMove, iTurn.player, minor);
                    }
                }
                else if (stage == "Major") {
                    if (iTurn.player == 1) {
                        numOrder = compBet.compMove(Options.computerOLvl, Options.firstMove, iTurn.player, major);
                    }
                    else if (iTurn.player == -1) {
                        numOrder = compBet.compMove(Options.computerXLvl, Options.firstMove, iTurn.player, major);
                    }
                }
                if ((stage == "Minor") && (minor.isBet(numOrder))) {
                    continue;
                }
                if ((stage == "Major") && (major.isBet(numOrder))) {
                    continue;
                }
                break;
            }
            playBet(numOrder);
        }
    }

    public void startup() {
        restart();
    }

    /// <summary>
    /// Binds minor and major by nameBetType among the BetType components on this object and its
    /// parents, then clears both and every bet text. Both names must be present, because reset is
    /// called on each field.
    /// </summary>
    public void restart() {
        BetType[] bettype = GetComponentsInParent<BetType>();
        for (int i = 0; i < bettype.Length; i++) {
            if (bettype[i].nameBetType == "Minor") {
                minor = bettype[i];
            }
            if (bettype[i].nameBetType == "Major") {
                major = bettype[i];
            }
        }
        buttonPlay.gameObject.SetActive(false);
        buttonNext.gameObject.SetActive(false);
        stage = "Minor";
        numBet = 1;
        minor.reset();
        major.reset();
        displayBetReset();
    }

    /// <summary>
    /// Button handler that acts only when the current player's type is 1, so presses during a type
    /// -1 turn are ignored. Clearing compPause lets later computer turns go ahead.
    /// </summary>
    public void pressBet(int numButton) {
        if (iTurn.player == 1 && Options.playerOType == 1 ||
            iTurn.player == -1 && Options.playerXType == 1) {
            playBet(numButton);
            compPause = false;
        }
    }

    /// <summary>
    /// Claims a slot for the current player. A taken slot, or the Play stage, leaves everything
    /// unchanged; otherwise the slot is logged at numBet, given an owner in the BetType, shown on
    /// the top and side texts, and the turn advances.
    /// </summary>
    public void playBet(int numButton) {
        if ((stage == "Minor") && (!minor.isBet(numButton))) {
            orderMinor[numBet] = numButton;
            minor.setBet(numButton, iTurn.player);
            if (iTurn.player == 1) {
                displayBet(displayTopMinorO, numButton, minor);
                displayBet(displaySideMinorO, numButton, minor);
            }
            else if (iTurn.player == -1) {
                displayBet(displayTopMinorX, numButton, minor);
                displayBet(displaySideMinorX, numButton, minor);
            }
            nextTurn();
        }
        // Cannot also run after a Minor bet in the same call, because only Update changes the
        // stage from Minor to Major.
        if ((stage == "Major") && (!major.isBet(numButton))) {
            orderMajor[numBet] = numButton;
            major.setBet(numButton, iTurn.player);
            if (iTurn.player == 1) {
                displayBet(displayTopMajorO, numButton, major);
                displayBet(displaySideMajorO, numButton, major);
            }
            else if (iTurn.player == -1) {
                displayBet(displayTopMajorX, numButton, major);
                displayBet(displaySideMajorX, numButton, major);
            }
            nextTurn();
        }
    }
    /// <summary>
    /// Returns from Play to Major with numBet one past the final bet. Example: with majorBetQty 2,
    /// numBet is set to 5, prevTurn makes it 4, and orderMajor[4] is cleared.
    /// </summary>
    public void undoBet() {
        if (stage == "Play") {
            stage = "Major";
            buttonNext.gameObject.SetActive(false);
            if (iTurn.player == 1) {
                blinkO.blink();
                blinkX.stop();
            }
            if (iTurn.player == -1) {
                blinkO.stop();
                blinkX.blink();
            }
            buttonNext.stop();
            numBet = Options.majorBetQty * 2 + 1;
        }
        // At the start of Major, steps back to just past the final Minor bet. This is also reached
        // directly from Play when majorBetQty is 0, since numBet is then 1.
        if (numBet == 1 && stage == "Major") {
            stage = "Minor";
            numBet = Options.minorBetQty * 2 + 1;
        }
        // At numBet 1 in Minor no bet exists yet, so nothing is removed.
        if (numBet > 1) {
            compPause = true;
            prevTurn();
            if (stage == "Minor") {
                // The owner is read before unBet zeroes the slot, and it decides which player's
                // texts are blanked.
                int who = minor.isWho(orderMinor[numBet]);
                if (who == 1) {
                    displayTopMinorO[orderMinor[numBet]].text = string.Empty;
                    displaySideMinorO[orderMinor[numBet]].text = string.Empty;
                }
                else if (who == -1) {
                    displayTopMinorX[orderMinor[numBet]].text = string.Empty;
                    displaySideMinorX[orderMinor[numBet]].text = string.Empty;
                }
                minor.unBet(orderMinor[numBet]);
                orderMinor[numBet] = 0;
            }
            if (stage == "Major") {
                int who = major.isWho(orderMajor[numBet]);
                if (who == 1) {
                    displayTopMajorO[orderMajor[numBet]].text = string.Empty;
                    displaySideMajorO[orderMajor[numBet]].text = string.Empty;
                }
                else if (who == -1) {
                    displayTopMajorX[orderMajor[numBet]].text = string.Empty;
                    displaySideMajorX[orderMajor[numBet]].text = string.Empty;
                }
                major.unBet(orderMajor[numBet]);
                orderMajor[numBet] = 0;
            }
        }
        // If the player now to move has type -1, the play button is shown so the user decides when
        // compPause ends; otherwise the button is hidden.
        if (iTurn.player == 1 && Options.playerOType == -1 ||
            iTurn.player == -1 && Options.playerXType == -1) {
            buttonPlay.gameObject.SetActive(true);
            buttonPlay.blink();
        }
        else {
            buttonPlay.gameObject.SetActive(false);
            buttonPlay.stop();
        }
    }

    /// <summary>
    /// Clears compPause so that the next Update with compTurn set makes the computer's pick.
    /// </summary>
    public void pressPlay() {
        buttonPlay.stop();
        buttonPlay.gameObject.SetActive(false);
        compPause = false;
    }
    /// <summary>
    /// Moves the turn and numBet together; undoBet relies on prevTurn reversing both exactly.
    /// </summary>
    public void nextTurn() {
        iTurn.nextTurn();
        numBet++;
    }
    public void prevTurn() {
        iTurn.prevTurn();
        numBet--;
    }

    /// <summary>
    /// Writes each stage's symbol into all eight top and side slots; like displayBetReset, it needs
    /// every array to hold eight assigned Text elements.
    /// </summary>
    public void displayHelp() {
        for (int i = 0; i < 8; i++) {
            displayTopMinorO[i].text = "@";
            displayTopMajorO[i].text = "#";
            displayTopMinorX[i].text = "@";
            displayTopMajorX[i].text = "#";
            displaySideMinorO[i].text = "@";
            displaySideMajorO[i].text = "#";
            displaySideMinorX[i].text = "@";
            displaySideMajorX[i].text = "#";
        }
    }
    public void displayBetReset() {
        for (int i = 0; i < 8; i++) {
            displayTopMinorO[i].text = string.Empty;
            displayTopMajorO[i].text = string.Empty;
            displayTopMinorX[i].text = string.Empty;
            displayTopMajorX[i].text = string.Empty;
            displaySideMinorO[i].text = string.Empty;
            displaySideMajorO[i].text = string.Empty;
            displaySideMinorX[i].text = string.Empty;
            displaySideMajorX[i].text = string.Empty;
        }
    }
    /// <summary>
    /// Writes '@' for a Minor type, '#' for a Major type, and an empty string for any other name.
    /// </summary>
    public void displayBet(Text[] txt, int numOrder, BetType type) {
        string betSymbol = string.Empty;
        if (type.nameBetType == "Minor") {
            betSymbol = betSymbol + '@';
        }
        else if (type.nameBetType == "Major") {
            betSymbol = betSymbol + '#';
        }
        txt[numOrder].text = betSymbol;
    }
    public void unDisplayBet(Text[] txt, int numOrder) {
        txt[numOrder].text = string.Empty;
    }
    /// <summary>
    /// Loops over the BetType lengths, so the play text arrays need at least as many elements as
    /// minor.bet and major.bet.
    /// </summary>
    public void displayPlayReset() {
        for (int i = 0; i < minor.bet.Length; i++) {
            displayPlayMinorO[i].text = string.Empty;
            displayPlayMinorX[i].text = string.Empty;
        }
        for (int i = 0; i < major.bet.Length; i++) {
            displayPlayMajorO[i].text = string.Empty;
            displayPlayMajorX[i].text = string.Empty;
        }
    }
    /// <summary>
    /// Writes only owned slots and leaves free slots as they were, so old marks remain unless
    /// displayPlayReset ran first.
    /// </summary>
    public void displayPlay() {
        for (int i = 0; i < minor.bet.Length; i++) {
            switch (minor.isWho(i)) {
                case 1:
                    displayPlayMinorO[i].text = "@";
                    break;
                case -1:
                    displayPlayMinorX[i].text = "@";
                    break;
            }
        }
        for (int i = 0; i < major.bet.Length; i++) {
            switch (major.isWho(i)) {
                case 1:
                    displayPlayMajorO[i].text = "#";
                    break;
                case -1:
                    displayPlayMajorX[i].text = "#";
                    break;
            }
        }
    }
}
