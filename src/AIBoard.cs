/*
 * Models a tic-tac-toe board for search. player holds nine cells (0 empty, 1 and -1 for the two
 * sides), move records the history in indices 1 to order, and turn says which side places next.
 * toPlayed and unPlayed change all three together, which keeps cells, history and turn in step.
 * isTrio and isGameEnd read the latest recorded move to decide whether play is over, and toClone
 * makes independent copies that AIPlay expands and scores.
 */
using UnityEngine;

public class AIBoard
{
		/// <summary>
		/// Number of moves made, which is also the index of the latest entry in move.
		/// </summary>
		public int order = 0;
		public int[] player = new int[9];
		/// <summary>
		/// Has ten entries so that indices 1 to 9 hold the moves; entry 0 stays 0.
		/// </summary>
		public int[] move = new int[10];
		/// <summary>
		/// true means the next piece placed is 1; false means it is -1.
		/// </summary>
		public bool turn = true;
		public int scoreO = 0;
		public int scoreX = 0;
		public int indexPaths = 0;
		public int indexPositions = 0;
		/// <summary>
		/// AIPlay's search sets this to scoreO when 1 leads, to -scoreX when -1 leads, and to 0 on
		/// a tie.
		/// </summary>
		public int rank = 0;

		public AIBoard ()
		{

		}

		/// <summary>
		/// The arrays are cloned, so the copy can be played on without touching this board.
		/// indexPaths and indexPositions are not copied and start at 0.
		/// </summary>
		public AIBoard toClone ()
		{
				AIBoard newBoard = new AIBoard ();
				newBoard.player = (int[])player.Clone ();
				newBoard.move = (int[])move.Clone ();
				newBoard.order = order;
				newBoard.turn = turn;
				newBoard.scoreO = scoreO;
				newBoard.scoreX = scoreX;
				newBoard.rank = rank;
				return newBoard;
		}

		/// <summary>
		/// Compares all nine cells with copy and ignores history, so boards reached by different
		/// move orders count as equal. copy needs at least nine entries.
		/// </summary>
		public bool toFull (int[] copy)
		{
				for (int i = 0; i < 9; i++) {
						if (copy [i] != player [i]) {
								return false;
						}
				}
				return true;
		}

		/// <summary>
		/// For each of the first order entries of copyMove, the cell it names must be empty here or
		/// hold the same value as in copyPlayer; one conflicting cell returns false. Example: order
		/// 2 and copyMove {0,4,8} test cells 4 and 8, so if cell 4 is 1 here and -1 in copyPlayer,
		/// the result is false.
		/// </summary>
		public bool toPart (int[] copyPlayer, int[] copyMove)
		{
				for (int i = 1; i <= order; i++) {

						if (player [copyMove [i]] != copyPlayer [copyMove [i]] && player [copyMove [i]] != 0) {
								return false;
						}
				}
				return true;
		}

		public bool isPlayed (int num)
		{
				if (player [num] != 0) {
						return true;
				} else {
						return false;
				}
		}

		public int isWho (int num)
		{
				return player [num];
		}

		/// <summary>
		/// The piece value is read from turn before it flips, so successive calls alternate between
		/// 1 and -1.
		/// </summary>
		public void toPlayed (int num)
		{
				order++;
				move [order] = num;
				if (turn == true) {
						player [num] = 1;
				} else {
						player [num] = -1;
				}
				nextTurn ();
		}

		/// <summary>
		/// Undoes toPlayed only when num is the latest move: order drops, that history slot is
		/// cleared and turn flips back.
		/// </summary>
		public void unPlayed (int num)
		{
				order--;
				move [order + 1] = 0;
				player [num] = 0;
				prevTurn ();
		}

		public void nextTurn ()
		{
				if (turn == true) {
						turn = false;
				} else {
						turn = true;

				}
		}

		/// <summary>
		/// Toggles turn exactly as nextTurn does, which is all that undoing one move needs.
		/// </summary>
		public void prevTurn ()
		{
				if (turn == true) {
						turn = false;
				} else {
						turn = true;

				}
		}

		/// <summary>
		/// Checks only the lines through move[order]. Because toPlayed has already flipped turn,
		/// turn false means the last piece was 1 and turn true means it was -1. Lines of the side
		/// that did not just move are not tested. Example: if move[order] is 4 and turn is false,
		/// both diagonals, the middle row and the middle column are tested for three 1s. On an
		/// empty board move[0] is 0 and no cell matches.
		/// </summary>
		public bool isTrio ()
		{

				int trio = 0;
				if (turn == false) {
						trio = 1;
						//O win
						switch (move [order]) {
						case 0:
								if ((player [1] == trio && player [2] == trio) || (player [3] == trio && player [6] == trio) || (player [4] == trio && player [8] == trio)) {
										return true;
								}
								break;
						case 1:
								if ((player [0] == trio && player [2] == trio) || (player [4] == trio && player [7] == trio)) {
										return true;
								}
								break;
						case 2:
								if ((player [0] == trio && player [1] == trio) || (player [5] == trio && player [8] == trio) || (player [4] == trio && player [6] == trio)) {
										return true;
								}
								break;
						case 3:
								if ((player [4] == trio && player [5] == trio) || (player [0] == trio && player [6] == trio)) {
										return true;
								}
								break;
						case 4:
								if ((player [1] == trio && player [7] == trio) || (player [3] == trio && player [5] == trio) || (player [0] == trio && player [8] == trio) || (player [2] == trio && player [6] == trio)) {
										return true;
								}
								break;
						case 5:
								if ((player [2] == trio && player [8] == trio) || (player [3] == trio && player [4] == trio)) {
										return true;
								}
								break;
						case 6:
								if ((player [7] == trio && player [8] == trio) || (player [3] == trio && player [0] == trio) || (player [4] == trio && player [2] == trio)) {
										return true;
								}
								break;
						case 7:
								if ((player [4] == trio && player [1] == trio) || (player [6] == trio && player [8] == trio)) {
										return true;
								}
								break;
						case 8:
								if ((player [6] == trio && player [7] == trio) || (player [2] == trio && player [5] == trio) || (player [0] == trio && player [4] == trio)) {
										return true;
								}
								break;
						}
				} else {
						trio = -1;
						//X win
						switch (move [order]) {
						case 0:
								if ((player [1] == trio && player [2] == trio) || (player [3] == trio && player [6] == trio) || (player [4] == trio && player [8] == trio)) {
										return true;
								}
								break;
						case 1:
								if ((player [0] == trio && player [2] == trio) || (player [4] == trio && player [7] == trio)) {
										return true;
								}
								break;
						case 2:
								if ((player [0] == trio && player [1] == trio) || (player [5] == trio && player [8] == trio) || (player [4] == trio && player [6] == trio)) {
										return true;
								}
								break;
						case 3:
								if ((player [4] == trio && player [5] == trio) || (player [0] == trio && player [6] == trio)) {
										return true;
								}
								break;
						case 4:
								if ((player [1] == trio && player [7] == trio) || (player [3] == trio && player [5] == trio) || (player [0] == trio && player [8] == trio) || (player [2] == trio && player [6] == trio)) {
										return true;
								}
								break;
						case 5:
								if ((player [2] == trio && player [8] == trio) || (player [3] == trio && player [4] == trio)) {
										return true;
								}
								break;
						case 6:
								if ((player [7] == trio && player [8] == trio) || (player [3] == trio && player [0] == trio) || (player [4] == trio && player [2] == trio)) {
										return true;
								}
								break;
						case 7:
								if ((player [4] == trio && player [1] == trio) || (player [6] == trio && player [8] == trio)) {
										return true;
								}
								break;
						case 8:
								if ((player [6] == trio && player [7] == trio) || (player [2] == trio && player [5] == trio) || (player [0] == trio && player [4] == trio)) {
										return true;
								}
								break;
						}

				}
				return false;
		}

		/// <summary>
		/// The game is over after nine moves, or earlier when the latest move completes a line.
		/// </summary>
		public bool isGameEnd ()
		{

				if (order >= 9) {

						return true;
				}

				if (isTrio () == true) {
						return true;
				}

				return false;
		}
}
public class MaxScores
{
		public int totalScore = 0;
		public int next;
}
public class Move
{
		public int move;
		public int rank;
}
