/*
 * Runs a single board. Every frame, Update highlights whose turn it is, hands the turn to the AI
 * when Options marks that side as computer (-1), and presents the result once gameEnd is raised.
 * Human taps go through pressMove and AI choices through playMove, which records the move in
 * orderPlay, paints the sprite and marks the Board; isGameEnd then asks Score for three in a row.
 * undoPlay takes moves back from orderPlay and holds the AI with compPause until pressPlay or a
 * tap releases it.
 */
using UnityEngine;
using UnityEngine.UI;

//-------- Jogo
public class Play : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		startup ();
	}
	
	// Update is called once per frame
	void Update () {

		// Player values are 1 for O and -1 for X.
		if (iTurn.player == 1) {
			if (Options.playerOType == -1) {
				compTurn = true;
			}
			blinkO.blink ();
			blinkX.stop ();		
		}
		if (iTurn.player == -1) {
			if (Options.playerXType == -1) {
			    compTurn = true;
			}
			blinkO.stop ();
			blinkX.blink ();		
		} 
		
		if (gameEnd) {
			// gameEnd is cleared at once, so this block runs once per finished game; the bonus
			// shown is Options.t3Pts.
			gameEnd = false;
			for (int i = 0; i < 9; i++) {
				button [i].interactable = false;
			}

			buttonNext.gameObject.SetActive(true);

			blinkO.stop ();
			blinkX.stop ();

			buttonNext.blink ();
			
			if (winner == 1) {
				winO.gameObject.SetActive (true);
				bonusO.gameObject.SetActive (true);
				bonusO.text = "" + Options.t3Pts;
			}
			if (winner == -1) {
				winX.gameObject.SetActive (true);
				bonusX.gameObject.SetActive (true);
				bonusX.text = "" + Options.t3Pts;
			}
		}
		
		
		// compPause holds the AI after an undo, and the winner and numPlay checks keep it from
		// moving on a finished board.
		if (compTurn && !compPause) {
			if (winner == 0 && numPlay < 9) {
			compTurn = false;
			int numBox = -1;
			
			if (iTurn.player == 1) {
				numBox = compPlay.compMove (Options.computerOLvl, 1);
			} else if (iTurn.player == -1) {
				numBox = compPlay.compMove (Options.computerXLvl, -1);
			}
			playMove (numBox);
			}
		}
	}

	public void startup ()
	{
		// Player O and Player X are found by namePlayer among the Player components on this object
		// and its parents; their num values are what isWinner checks.
		Player[] players = GetComponentsInParent<Player>();
		
		for (int i = 0; i < players.Length; i++) {
			if (players [i].namePlayer == "Player O") {
				playerO = players [i];
			}
			if (players [i].namePlayer == "Player X") {
				playerX = players [i];
			}
		}
		
		compScore.linkObject ();

		numPlay = 0;
		
		buttonPlay.gameObject.SetActive (false);
		buttonNext.gameObject.SetActive (false);
		
		// Each side is shown as score/wins, taken from Win's static counters.
		scoreO.text = "" + Win.countScoreO + "/" + Win.countWinO;
		scoreX.text = "" + Win.countScoreX + "/" + Win.countWinX;
		 
		iBet.displayPlayReset ();
		iBet.displayPlay ();
		
		restart ();
	}
	
	
	public void restart ()
	{
		gameEnd = false;
		
		for (int i = 0; i < button.Length; i++) {
			button [i].image.sprite = buttonBlank;
			button [i].interactable = true;
		}
		
		// Only the previous winner's label is hidden, so winner must still hold last game's result
		// when restart runs.
		if (winner == 1) {		
			winO.gameObject.SetActive (false);
			bonusO.gameObject.SetActive (false);
		}
		
		if (winner == -1) {		
			winX.gameObject.SetActive (false);
			bonusX.gameObject.SetActive (false);
		}
		
		winner = 0;
		
		iScore.reset();
		iBoard.reset();

		compPlay.restart ();

		compTurn = false;
	}

	public void boardPause()
	{
		for (int i = 0; i < 9; i++) {
			button [i].interactable = false;
		}
	}

	public void boardUnPause()
	{
		for (int i = 0; i < 9; i++) {
			button [i].interactable = true;
		}
	}	


	public void pressMove (int numBox)
	{
		compPause = false;

		if ((iTurn.player == 1 && Options.playerOType == 1) ||
			(iTurn.player == -1 && Options.playerXType == 1)) {
			playMove (numBox);
		}
	}
	
	public void playMove (int numBox)
	{
		if (!iBoard.isPlayed (numBox)) {
			numPlay++;
			// numPlay is incremented before storing, so moves occupy orderPlay[1..9] and index 0
			// stays unused; the array needs at least 10 slots.
			orderPlay [numPlay] = numBox;
			
			if (iTurn.player == 1) {
				button [numBox].image.sprite = playerO.sprite;
			} else if (iTurn.player == -1) {
				button [numBox].image.sprite = playerX.sprite;
			}
			
			iBoard.toPlayed (numBox);

			isGameEnd (this);
		}
		
	}
	
	public void undoPlay ()
	{
		//gameEnd: Update clears the flag once the end is shown, so the board is asked again
		if (isGameEnd (this)) {
			gameEnd = false;
			
			for (int i = 0; i < 9; i++) {
				button [i].interactable = true;
			}
			
			buttonNext.gameObject.SetActive (false);
			
			if (iTurn.player == 1) {
				blinkO.blink ();
				blinkX.stop ();		
			}
			if (iTurn.player == -1) {
				blinkO.stop ();
				blinkX.blink ();		
			} 
			
			if (winner == 1) {
				winO.gameObject.SetActive (false);
				bonusO.gameObject.SetActive (false);
			}
			
			if (winner == -1) {
				winX.gameObject.SetActive (false);
				bonusX.gameObject.SetActive (false);
			}

			winner = 0;

			buttonNext.stop ();
		}
		
		//numPlay = 9
		if (numPlay == 9) {
			for (int i = 0; i < 9; i++) {
				button [i].interactable = true;
			}
			
			if (iTurn.player == 1) {
				blinkO.blink ();
				blinkX.stop ();		
			}
			if (iTurn.player == -1) {
				blinkO.stop ();
				blinkX.blink ();		
			}
			
			buttonNext.stop ();
		}
		
		//numPlay = 0
		if (numPlay == 0) {
			// With no moves left to take back, control returns to the bet screen.
			iScreen.onPress ("bet");
			compPause = false;
		}
		
		if (!gameEnd && numPlay > 0) { 

			// Pausing stops Update from replaying the AI's move straight away; pressPlay or
			// pressMove clears the pause.
			compPause = true;

			int numBox = orderPlay [numPlay];

			numPlay--;

			iBoard.unPlayed (numBox);
			
			button [numBox].image.sprite = buttonBlank;
			
			if (compTurn) { 
				buttonPlay.gameObject.SetActive (true);
				buttonPlay.blink();
			} else {
				buttonPlay.gameObject.SetActive (false);
				buttonPlay.stop ();
			}
		}
		
		// This last check sets buttonPlay from whose turn it is and whether that side is computer,
		// after the pop step's own setting.
		if ((iTurn.player == 1 && Options.playerOType == -1) ||
			(iTurn.player == -1 && Options.playerXType == -1)) {
			buttonPlay.gameObject.SetActive (true);
			buttonPlay.blink();
		} else {
			buttonPlay.gameObject.SetActive (false);
			buttonPlay.stop ();
		}


	}
	
	
	public void pressPlay ()
	{
		buttonPlay.stop ();
		buttonPlay.gameObject.SetActive (false); 
		compTurn = false; 
		compPause = false; 
	}
	
	public void nextTurn ()
	{
		iTurn.nextTurn ();
		iScore.displayScore ();
	}
	public void prevTurn ()
	{
		iTurn.prevTurn ();
		iScore.displayScore ();
	}
	
	public bool isWinner (Play play, int numPlayer)
	{
		// Counts lines that are three of numPlayer. A full row of 1s returns 2, because
		// countTrigrams checks both directions; any nonzero count sets winner and gameEnd.
		int trio = play.iScore.countTrigrams (numPlayer, numPlayer, numPlayer);

		if (trio != 0) {
			play.winner = numPlayer;
			play.gameEnd = true;
		}

		// Also returns true when winner was already numPlayer from an earlier call.
		return (play.winner == numPlayer);
	}
	
	public bool isGameEnd (Play play)
	{
		isWinner (this, playerO.num);
		isWinner (this, playerX.num);
		
		// A full board ends the game even when winner is 0.
		if (numPlay >= 9) {
			play.gameEnd = true;
		}
		
		return play.gameEnd;
	}


	public ScreenFlow iScreen;

	public Turn iTurn;

	public Player playerO;
	public Player playerX;

	public Bet iBet;
	public Board iBoard;
	public Score iScore;
	
	public Win iWin;
	
	public AIPlay compPlay;
	public AIScore compScore;

	public Button[] button;

	public Blink blinkO;
	public Blink blinkX;
	public Blink buttonPlay;
	public Blink buttonNext;

	public Sprite buttonBlank;
	
	public Text scoreO; 
	public Text scoreX; 
	public Text winO; 
	public Text winX; 
	public Text bonusO; 
	public Text bonusX; 
	
	public int numPlay;
	
	public bool gameEnd = false; 
	public int winner = 0;

	public bool compTurn = false;
	public bool compPause = false;

	public int[] orderPlay;
}
