/*
 * Tallies one game's result when this results screen runs, then updates the match totals and
 * checks whether the match is over. Each side's game score is its bet points plus Options.t3Pts if
 * play.winner names that side, and the higher score takes the game's win. Match totals are static,
 * so every Win instance shares them, while the per-game amounts are instance fields that pressBack
 * subtracts again. Update does its work once per showing, and pressBack and pressNext clear that
 * guard. restart zeroes the match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Win : MonoBehaviour
{
    public ScreenFlow iScreen;
    public Text winO;
    public Text winX;
    public Text scoreO;
    public Text scoreX;
    public Text winner;
    public Text continueMatch;
    public Text nextGame;
    public Blink blinkWinner;
    public Blink blinkContinue;
    public Blink blinkNext;
    public Button buttonContinue;
    public Button buttonNext;
    public Button buttonBack;

    /// <summary>
    /// Running match totals; Update adds to them, pressBack takes back the last game, and restart
    /// zeroes them.
    /// </summary>
    public static int countWinO;
    public static int countWinX;
    public static int countScoreO;
    public static int countScoreX;

    /// <summary>
    /// Latest game's amounts, kept so pressBack can undo exactly what Update added.
    /// </summary>
    public int numWinO = 0;
    public int numWinX = 0;
    public int numScoreO = 0;
    public int numScoreX = 0;

    public Turn turn;
    public Game game;
    public Play play;
    public Bet bet;
    public Score score;
    public bool gameEnd;
    public bool once;
    public bool done;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // With once false, done is cleared and the block below runs on that frame; setting both
        // true at its end keeps it from recounting on every later frame.
        if (!once)
            done = false;

        if (!once && !done)
        {
            continueMatch.text = "Continue...";
            numWinO = 0;
            // Player ids are 1 for O and -1 for X; e.g. O owning bets worth 6 points in a game
            // play.winner gives to O scores 6 + t3Pts.
            numScoreO = countPlayerBet(1);
            if (play.winner == 1)
                numScoreO += Options.t3Pts;

            numWinX = 0;
            numScoreX = countPlayerBet(-1);
            if (play.winner == -1)
                numScoreX += Options.t3Pts;

            // Equal game scores give neither side a win.
            if (numScoreO > numScoreX)
            {
                numWinO++;
                countWinO++;
            }
            if (numScoreX > numScoreO)
            {
                numWinX++;
                countWinX++;
            }
            countScoreO += numScoreO;
            countScoreX += numScoreX;

            winO.color = Color.blue;
            winX.color = Color.red;
            scoreO.color = Color.blue;
            scoreX.color = Color.red;

            winO.text = "" + countWinO + " (" + numWinO + ")";
            winX.text = "" + countWinX + " (" + numWinX + ")";
            scoreO.text = "" + countScoreO + " (" + numScoreO + ")";
            scoreX.text = "" + countScoreX + " (" + numScoreX + ")";

            // test end
            if (countScoreO >= Options.matchPts && countScoreO > countScoreX)
            {
                // Points are checked before win counts, so a side past matchPts with the higher
                // score wins even if it trails on wins.
                gameEnd = true;
                winner.color = Color.blue;
                winner.text = "Player O Wins!";
            }
            else if (countScoreX >= Options.matchPts && countScoreX > countScoreO)
            {
                gameEnd = true;
                winner.color = Color.red;
                winner.text = "Player X Wins!";
            }
            else if (countWinO >= Options.matchQty && countWinO > countWinX)
            {
                gameEnd = true;
                winner.color = Color.blue;
                winner.text = "Player O Wins!";
            }
            else if (countWinX >= Options.matchQty && countWinX > countWinO)
            {
                gameEnd = true;
                winner.color = Color.red;
                winner.text = "Player X Wins!";
            }
            else if (countScoreO >= Options.matchPts &&
                     countScoreX >= Options.matchPts &&
                     countScoreO == countScoreX &&
                     countWinO == countWinX)
            {
                gameEnd = true;
                winner.color = Color.white;
                winner.text = "It is a Draw!";
            }

            // Either side at matchQty with scores and wins both tied ends the match as a draw.
            if (countWinO >= Options.matchQty || countWinX >= Options.matchQty)
            {
                if (countScoreO == countScoreX && countWinO == countWinX)
                {
                    gameEnd = true;
                    winner.color = Color.white;
                    winner.text = "It is a Draw!";
                }
            }

            // gameEnd stays set until pressBack or restart clears it.
            if (gameEnd)
            {
                buttonContinue.gameObject.SetActive(false);
                buttonNext.gameObject.SetActive(true);
                blinkWinner.gameObject.SetActive(true);
                blinkWinner.blink();
                nextGame.text = "Next Match...";
                blinkNext.blink();
            }
            
            blinkContinue.blink();
            once = true;
            done = true;
        }
    }

    public void pressBack()
    {
        // Removes this game's points and win from the totals so replaying it does not count it
        // twice.
        iScreen.onPress("play");
        gameEnd = false;
        once = false;
        done = false;
        countWinO -= numWinO;
        countWinX -= numWinX;
        countScoreO -= numScoreO;
        countScoreX -= numScoreX;
        buttonContinue.gameObject.SetActive(true);
        buttonNext.gameObject.SetActive(false);
        blinkWinner.gameObject.SetActive(false);
        play.gameEnd = true;
    }

    public void pressNext()
    {
        once = false;
        done = false;
        turn.nextGame();
    }

    /// <summary>
    /// Starts a new match: all static totals go to zero and the continue button returns.
    /// </summary>
    public void restart()
    {
        turn.restart();
        gameEnd = false;
        once = false;
        done = false;
        countWinO = 0;
        countWinX = 0;
        countScoreO = 0;
        countScoreX = 0;
        buttonContinue.gameObject.SetActive(true);
        buttonNext.gameObject.SetActive(false);
        blinkWinner.gameObject.SetActive(false);
    }

    /// <summary>
    /// For each of the eight bet slots, a slot the player owns in the minor row adds
    /// score.countBet(i) times minorBetPts, and one owned in the major row adds times majorBetPts;
    /// owning slot 2 in both with countBet(2) = 3 adds 3*minorBetPts + 3*majorBetPts.
    /// </summary>
    public int countPlayerBet(int numPlayer)
    {
        int totalBet = 0;
        for (int i = 0; i < 8; i++)
        {
            if (bet.minor.bet[i] == numPlayer)
            {
                totalBet += score.countBet(i) * Options.minorBetPts;
            }
            if (bet.major.bet[i] == numPlayer)
            {
                totalBet += score.countBet(i) * Options.majorBetPts;
            }
        }
        return totalBet;
    }

    /// <summary>
    /// Adds t3Pts when score.countTrigrams reports any trigram of the player's marks, rather than
    /// checking play.winner.
    /// </summary>
    public int countTotalScore(int numPlayer)
    {
        int totalScore = countPlayerBet(numPlayer);
        int numTrigram = score.countTrigrams(numPlayer, numPlayer, numPlayer);
        if (numTrigram != 0) totalScore += Options.t3Pts;
        return totalScore;
    }
}
