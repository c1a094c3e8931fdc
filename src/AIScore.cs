/*
 * Scores a board for one side from bets on three-cell line patterns. toClone copies an AIBoard's
 * cells, history and order into the shared clone, and every count afterwards reads clone, so
 * callers copy first and then ask for each side's total. A side's total adds, for each Minor and
 * Major slot it has bet, the number of matching directed lines times that type's points. It then
 * adds a single bonus if the side holds a full line. linkObject finds the two BetType children by
 * name and is needed before scoring.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
public class AIScore : MonoBehaviour {
	public Win iWin;
	public Board clone;
    public BetType minor;
    public BetType major;
	void Start ()
	{

	}

	void Update ()
	{
	}

    public void linkObject() {
        
        // If several children share a name, the last one found is kept; if none match, the field
        // keeps its current value.
        BetType[] betTypes = GetComponentsInChildren<BetType>();
        for(int i = 0; i < betTypes.Length; i++) {
            if (betTypes[i].nameBetType == "Minor")
            {
                minor = betTypes[i];
            }
            if (betTypes[i].nameBetType == "Major")
            {
                major = betTypes[i];
            }
        }
    }

    public void toPrint() {
        print("CLONE " +clone.player[0] +"  " + clone.player[1] +"  " + clone.player[2] +"  " + clone.player[3] +"  " + clone.player[4] +"  " + clone.player[5] +"  " + clone.player[6]  +"  " + clone.player[7] +"  " + clone.player[8] +"  " + clone.order);
    }

    public void toClone(AIBoard compBoard) {
        // clone's arrays need at least nine and ten entries. turn is not copied, and the counts
        // read only cells.
        compBoard.player.CopyTo(clone.player, 0);
        compBoard.move.CopyTo(clone.move, 0);
        clone.order = compBoard.order;
    }

	public int compTotalScore (int numPlayer)
	{
		return countTotalScore (numPlayer);
	}

	public int countTotalScore (int numPlayer)
	{
		int totalScore = countPlayerBet (numPlayer);


		int numTrigram = countTrigrams (numPlayer,numPlayer,numPlayer);
		// The line bonus is paid once, however many lines match. Each straight line is also
		// counted in both directions, so one line makes numTrigram 2.
		if (numTrigram != 0) {
			totalScore +=Options.t3Pts;
		} 
		
		return totalScore;
	}

	public int countPlayerBet (int numPlayer)
	{
		int totalScore = 0;
        for(int i = 0; i < 8; i++) {
            // bet[i] holds the owner of slot i and is compared with numPlayer, which AIPlay passes
            // as 1 or -1.
            if (minor.bet[i] == numPlayer) {
                totalScore += countBet(i) * Options.minorBetPts;
            }

            if (major.bet[i] == numPlayer)
            {
                totalScore += countBet(i) * Options.majorBetPts;
            }
        }
		return totalScore;
	}

	/// <summary>
	/// Counts the 16 directed lines (each row, column and diagonal read both ways) whose cells
	/// equal trioX, trioY and trioZ in that order. Empty cells are 0, so a line containing one
	/// never matches a pattern of 1s and -1s. Example: a row of 1, -1, 1 matches (1,-1,1) twice,
	/// while a row of 1, 1, -1 matches (1,1,-1) once and (-1,1,1) once.
	/// </summary>
	public int countTrigrams (int trioX, int trioY, int trioZ)
	{
		int score = 0;
		if (clone.isWho (0) == trioX && clone.isWho (1) == trioY && clone.isWho (2) == trioZ) {
			score++;
		}
		if (clone.isWho (3) == trioX && clone.isWho (4) == trioY && clone.isWho (5) == trioZ) {
			score++;
		}
		if (clone.isWho (6) == trioX && clone.isWho (7) == trioY && clone.isWho (8) == trioZ) {
			score++;
		}
		if (clone.isWho (2) == trioX && clone.isWho (1) == trioY && clone.isWho (0) == trioZ) {
			score++;
		}
		if (clone.isWho (5) == trioX && clone.isWho (4) == trioY && clone.isWho (3) == trioZ) {
			score++;
		}
		if (clone.isWho (8) == trioX && clone.isWho (7) == trioY && clone.isWho (6) == trioZ) {
			score++;
		}
		if (clone.isWho (0) == trioX && clone.isWho (3) == trioY && clone.isWho (6) == trioZ) {
			score++;
		}
		if (clone.isWho (1) == trioX && clone.isWho (4) == trioY && clone.isWho (7) == trioZ) {
			score++;
		}
		if (clone.isWho (2) == trioX && clone.isWho (5) == trioY && clone.isWho (8) == trioZ) {
			score++;
		}
		if (clone.isWho (6) == trioX && clone.isWho (3) == trioY && clone.isWho (0) == trioZ) {
			score++;
		}
		if (clone.isWho (7) == trioX && clone.isWho (4) == trioY && clone.isWho (1) == trioZ) {
			score++;
		}
		if (clone.isWho (8) == trioX && clone.isWho (5) == trioY && clone.isWho (2) == trioZ) {
			score++;
		}
		if (clone.isWho (0) == trioX && clone.isWho (4) == trioY && clone.isWho (8) == trioZ) {
			score++;
		}
		if (clone.isWho (6) == trioX && clone.isWho (4) == trioY && clone.isWho (2) == trioZ) {
			score++;
		}
		if (clone.isWho (8) == trioX && clone.isWho (4) == trioY && clone.isWho (0) == trioZ) {
			score++;
		}
		if (clone.isWho (2) == trioX && clone.isWho (4) == trioY && clone.isWho (6) == trioZ) {
			score++;
		}
		return score;
	}

	/// <summary>
	/// Maps slots 0 to 7 onto the eight patterns of 1 and -1; any other slot number scores 0. Slots
	/// 0, 2, 5 and 7 read the same both ways, so each matching line counts 2 for them.
	/// </summary>
	public int countBet (int numBet)
	{
		int score = 0;
		switch (numBet) {
		case 0:
			score = countTrigrams (1, 1, 1);
			break;
		case 1:
			score = countTrigrams (1, 1, -1);
			break;
		case 2:
			score = countTrigrams (1, -1, 1);
			break;
		case 3:
			score = countTrigrams (1, -1, -1);
			break;
		case 4:
			score = countTrigrams (-1, 1, 1);
			break;
		case 5:
			score = countTrigrams (-1, 1, -1);
			break;
		case 6:
			score = countTrigrams (-1, -1, 1);
			break;
		case 7:
			score = countTrigrams (-1, -1, -1);
			break;
		}
		return score;
	}
}
