/*
 * Scores a 3x3 board whose cells 0..8 hold owners 1 and -1. countTrigrams counts lines that match
 * an ordered triple, countBet maps a bet index to one triple, and displayScore multiplies those
 * counts by the Options bet points for each bet slot a side owns. Start links the Minor and Major
 * BetType components by name and blanks the score texts, and reset reruns Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		BetType[] bets = GetComponentsInParent<BetType>();

		for (int i = 0; i < bets.Length; i++) {
			if (bets [i].nameBetType == "Minor") {
				minor = bets [i];
			}
			if (bets [i].nameBetType == "Major") {
				major = bets [i];
			}
		}

		displayScoreReset ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void reset()
	{
		Start ();
	}

	
	/// <summary>
	/// Checks 8 lines in both directions, 16 checks in all: rows 0-1-2, 3-4-5 and 6-7-8, columns
	/// 0-3-6, 1-4-7 and 2-5-8, and diagonals 0-4-8 and 6-4-2. A top row of 1,1,-1 matches (1,1,-1)
	/// once and (-1,1,1) once, while a top row of 1,1,1 matches (1,1,1) twice.
	/// </summary>
	public int countTrigrams (int trioX, int trioY, int trioZ)
	{
		int trigrams = 0;
		
		if (board.isWho (0) == trioX && board.isWho (1) == trioY && board.isWho (2) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (3) == trioX && board.isWho (4) == trioY && board.isWho (5) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (6) == trioX && board.isWho (7) == trioY && board.isWho (8) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (2) == trioX && board.isWho (1) == trioY && board.isWho (0) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (5) == trioX && board.isWho (4) == trioY && board.isWho (3) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (8) == trioX && board.isWho (7) == trioY && board.isWho (6) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (0) == trioX && board.isWho (3) == trioY && board.isWho (6) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (1) == trioX && board.isWho (4) == trioY && board.isWho (7) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (2) == trioX && board.isWho (5) == trioY && board.isWho (8) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (6) == trioX && board.isWho (3) == trioY && board.isWho (0) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (7) == trioX && board.isWho (4) == trioY && board.isWho (1) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (8) == trioX && board.isWho (5) == trioY && board.isWho (2) == trioZ) {
			trigrams ++;
		}				
		if (board.isWho (0) == trioX && board.isWho (4) == trioY && board.isWho (8) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (6) == trioX && board.isWho (4) == trioY && board.isWho (2) == trioZ) {
			trigrams ++;
		}
		if (board.isWho (8) == trioX && board.isWho (4) == trioY && board.isWho (0) == trioZ) {
			trigrams ++;
		}				
		if (board.isWho (2) == trioX && board.isWho (4) == trioY && board.isWho (6) == trioZ) {
			trigrams ++;
		}
		
		return trigrams;
	}


	public int countBet (int numBet)
	{
		int bet = 0;

		// The index bits, most significant first, give -1 for a set bit and 1 otherwise. For
		// example, 5 is binary 101, which gives (-1,1,-1); any other index counts 0.
		switch (numBet) {
		case 0: // 123
			{
				bet = countTrigrams (1, 1, 1);
				break;
			}
		case 1: // 12x
			{
				bet = countTrigrams (1, 1, -1);
				break;
			}
		case 2: // 1x3
			{
				bet = countTrigrams (1, -1, 1);
				break;
			}
		case 3: // 1xx
			{
				bet = countTrigrams (1, -1, -1);
				break;
			}
		case 4: // x23
			{
				bet = countTrigrams (-1, 1, 1);
				break;
				}
		case 5: // x2x
			{
				bet = countTrigrams (-1, 1, -1);
				break;
				}
		case 6: // xx3
			{
				bet = countTrigrams (-1, -1, 1);
				break;
				}
		case 7: // xxx
			{
				bet = countTrigrams (-1, -1, -1);
				break;
			}
		default:
			{
				break;
			}
		}

		return bet;
	}
	
	public void displayScoreReset ()
	{
		// The text arrays must be at least as long as the matching bet arrays.
		for (int i = 0; i < minor.bet.Length; i++) {
			scoreMinorO[i].text = "";
			scoreMinorX[i].text = "";
		}
		
		for (int i = 0; i < major.bet.Length; i++) {
			scoreMajorO[i].text = "";
			scoreMajorX[i].text = "";
		}
	}
	
	public void displayScore ()
	{
		for (int i = 0; i < minor.bet.Length; i++) {
			int score;
			// Owner -1 writes to the X texts and owner 1 to the O texts; any other value leaves
			// the text unchanged. For example, countBet(0) of 2 with minorBetPts 1 shows "2".
			switch (minor.isWho (i)) {
			case -1:
				{
					score = countBet(i) * Options.minorBetPts;
					scoreMinorX [i].text = "" + score;
					break;
				}
			case 1:
				{
					score = countBet(i) * Options.minorBetPts;
					scoreMinorO [i].text = "" + score; 
					break;
				}
			default:
				{

					break;
				}
			}
		}

		// Major slot i uses the same pattern index as minor slot i, scaled by majorBetPts instead.
		for (int i = 0; i < major.bet.Length; i++) {
			int score = 0;
			switch (major.isWho (i)) {
			case -1:
				{
					score = countBet(i) * Options.majorBetPts;
					scoreMajorX [i].text = "" + score;
					break;
				}
			case 1:
				{
					score = countBet(i) * Options.majorBetPts;
					scoreMajorO [i].text = "" + score;
					break;
				}
			default:
				{
					
					break;
				}
			}
		}
	}
	
	public Text[] scoreMinorO; 
	public Text[] scoreMajorO; 
	
	public Text[] scoreMinorX; 
	public Text[] scoreMajorX;

	public BetType minor;
	public BetType major;

	public Board board;
}
