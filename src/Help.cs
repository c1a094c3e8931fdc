/*
 * Drives two help demonstrations. playBoard places O and X sprites in turn at the cells listed in
 * order, and once the list runs out it marks the game as ended and swaps the play button for the
 * screen button; resetBoard blanks nine cells and restores the starting state. pressExample
 * reveals each trigram arrow and text in turn, hiding the previous arrow and stopping its
 * blinking.
 */
using UnityEngine;
using UnityEngine.UI;

public class Help : MonoBehaviour {
    public Blink BetTips1, BetTips2, BetTips3, BetTips4;
    public Blink OptionsTips1;
    public Blink WinTips1;

    public UnityEngine.UI.Button[] buttonBoard;
    public Sprite boardO, boardX, boardBlank;

    public Image is048;
    public Text isTicTacToe;
    public Blink button2Play, button2Screen, button3Screen;

    public Image iScreen4;
    public Sprite backLightDark, backDarkLight;
    public Text trigram;
    public Blink button4Play, button4Screen;
    public Blink[] triArrow, triText;

    public int numPlay, numEx;
    public int[] order;
    public int player;
    public bool endGame;

    // Use this for initialization
    void Start() {
        startup();
    }

    // Update is called once per frame
    void Update() {
    }

    public void startup() {
    }

    public void playO(int num) {
        buttonBoard[num].image.sprite = boardO;
    }
    public void playX(int num) {
        buttonBoard[num].image.sprite = boardX;
    }

    public void playBoard() {
        // numPlay is incremented before it is used, so order[0] is never played. With an order of
        // length 10, nine taps place marks and the tenth ends the game.
        numPlay++;
        if (player == 1 && numPlay < order.Length) {
            playO(order[numPlay]);
        }
        else if (player == -1 && numPlay < order.Length) {
            playX(order[numPlay]);
        }
        else {
            endGame = true;
        }
        player = -player;
        if (endGame) {
            is048.gameObject.SetActive(true);
            isTicTacToe.gameObject.SetActive(true);
            button2Play.gameObject.SetActive(false);
            button2Screen.gameObject.SetActive(true);
        }
    }

    public void resetBoard() {
        numPlay = 0;
        for (int i = 0; i < 9; i++) {
            buttonBoard[i].image.sprite = boardBlank;
        }
        is048.gameObject.SetActive(false);
        isTicTacToe.gameObject.SetActive(false);
        button2Play.gameObject.SetActive(true);
        button2Screen.gameObject.SetActive(false);
        player = 1;
        endGame = false;
    }

    public void pressExample() {
        // Both checks guard every tap that still has an item to reveal, so the background and
        // trigram colour switch on the first such tap.
        if (numEx < triArrow.Length && numEx < triText.Length) {
            iScreen4.sprite = backDarkLight;
            trigram.color = Color.white;
        }
        if (numEx < triArrow.Length && numEx < triText.Length) {
            triArrow[numEx].gameObject.SetActive(true);
            triText[numEx].gameObject.SetActive(true);
        }
        // The previous item's text stays visible but stops blinking, while its arrow is hidden.
        if (numEx > 0) {
            triArrow[numEx - 1].gameObject.SetActive(false);
            triText[numEx - 1].stop();
        }
        numEx++;
        // Example: with three arrows, the fourth tap hides the last arrow and makes numEx 4, which
        // is greater than 3, so the buttons switch.
        if (numEx > triArrow.Length) {
            button4Play.gameObject.SetActive(false);
            button4Screen.gameObject.SetActive(true);
        }
    }

    public void resetExample() {
        numEx = 0;
        iScreen4.sprite = backLightDark;
        trigram.color = Color.black;
        for (int i = 0; i < triArrow.Length; i++) {
            triArrow[i].gameObject.SetActive(false);
        }
        // Restarts blinking on every text, undoing the stop calls made by pressExample.
        for (int i = 0; i < triText.Length; i++) {
            triText[i].gameObject.SetActive(false);
            triText[i].blink();
        }
        button4Play.gameObject.SetActive(true);
        button4Screen.gameObject.SetActive(false);
    }
}
