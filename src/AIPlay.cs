/*
 * Picks the computer's tic-tac-toe cell and builds tables of finished games. compMove replays the
 * live Board into an AIBoard. Depending on the level, it either returns a random empty cell or
 * runs a depth-limited minimax that scores leaf boards through the shared AIScore. buildList
 * expands every game breadth-first from emptyBoard, scores the finished ones and loads saved
 * terminal positions. removeDupe collapses the finished games that buildList gathered in
 * endsBoards, keeping one per set of cells, and saves them to the same file.
 */
using UnityEngine;
using System.Collections.Generic;
public class AIPlay : MonoBehaviour {
	public AIScore compScore;
	public Play iPlay;
	public Board iBoard;
	public List<AIBoard>  compBestBoards = new List<AIBoard>();
	public List<AIBoard> playBoards = new List<AIBoard>();
	public List<AIBoard> endsBoards = new List<AIBoard>();
	public List<AIBoard> posiBoards = new List<AIBoard>();

	public List<AIBoard> playWinBoards = new List<AIBoard>();
	public List<AIBoard> endsWinBoards = new List<AIBoard>();

	public List<AIBoard> posiWinBoards = new List<AIBoard>();
	public List<AIBoard> posLossBoards = new List<AIBoard>();

	public List<AIBoard> moveBoards = new List<AIBoard>();
	public List<AIBoard> nextBoards = new List<AIBoard>();
	public List<MaxScores> nextScores = new List<MaxScores>();
	/// <summary>
	/// Shared start position. buildList clones a board before every move, so this one stays empty
	/// and restart can add it again.
	/// </summary>
	public AIBoard emptyBoard = new AIBoard ();
	void Start ()
	{
		playBoards.Add (emptyBoard);
	}
	void Update ()
	{
	}

	public void restart()
	{
		endsBoards.Clear ();
		playBoards.Clear ();
		playBoards.Add (emptyBoard);
	}
	/// <summary>
	/// Replays the live board's moves from an empty board whose turn starts with the side that moved
	/// first in this game, so cells and turn follow the move history rather than being copied.
	/// </summary>
	public int compMove (int compLvl,int player)
	{
	AIBoard clone = new AIBoard();
		clone.turn = iBoard.turn.firstMove == 1;
		for(int i = 1; i <= iBoard.order; i++) {
			clone.toPlayed(iBoard.move[i]);
		}

		// 1=EASY,2=MEDIUM,3=DIFFICULT
		List<AIBoard> list = new List<AIBoard> ();
		int MIN = -10000;
		int MAX = 10000;
		// compLvl must be 1, 2 or 3 and the game must not be over. Any other level leaves list
		// empty, and reading list[index] then throws.
		if (compLvl == 1) {
			return compBestMove ();
		} else if (compLvl == 2) {

			list = compBestMove (clone,4,MIN,MAX,player);

		} else if (compLvl == 3) {

			// Depth 9 reaches every end, because a game has at most nine moves.
			list = compBestMove (clone,9,MIN,MAX,player);
		}
		int size = list.Count;
		// Every leaf in list has the same best rank, so the choice among them is made at random.
		int index = UnityEngine.Random.Range(0,size);
		AIBoard newBoard = list[index];
		// Leaves keep their full history, so the entry right after the live board's last move is
		// the first move of that line of play.
		return newBoard.move[iBoard.order+1];
	}
	/// <summary>
	/// Returns every leaf board that reaches the best rank, not the child to play. A leaf is copied
	/// into compScore's shared board before both compTotalScore calls, which read that copy.
	/// Example: scoreO 12 with scoreX 5 gives rank 12, and scoreO 3 with scoreX 8 gives -8.
	/// maxPlayer 1 maximises rank, -1 minimises it, and the sign flips at each level.
	/// </summary>
	public List<AIBoard> compBestMove (AIBoard nowBoard,int maxDepth,int alpha,int beta,int maxPlayer)
	{
		if (maxDepth <= 0 || nowBoard.isGameEnd ()) {
			compScore.toClone(nowBoard);
			nowBoard.scoreO = compScore.compTotalScore(1);
			nowBoard.scoreX = compScore.compTotalScore(-1);
			if (nowBoard.scoreO == nowBoard.scoreX) {
				nowBoard.rank = 0;
			} else if (nowBoard.scoreO > nowBoard.scoreX) {
				nowBoard.rank = nowBoard.scoreO;
			} else if (nowBoard.scoreO < nowBoard.scoreX) {
				nowBoard.rank = -nowBoard.scoreX;
			}
			List<AIBoard> copyCompList = new List<AIBoard> ();
			copyCompList.Add (nowBoard);
			return  copyCompList;
		}

		if (maxPlayer == 1) {

			List<AIBoard> copyCompList = new List<AIBoard> ();
			AIBoard compBoard = new AIBoard ();
			// Sentinel that the first real result replaces, unless that result's rank is also
			// -10000, in which case both are kept.
			compBoard.rank = -10000;
			copyCompList.Add (compBoard);
			for(int i = 0; i < 9; i++){
				AIBoard newBoard = nowBoard.toClone ();
				if (newBoard.isPlayed (i) == false) {
					newBoard.toPlayed (i);
					List<AIBoard>  tempList = compBestMove (newBoard, maxDepth - 1, alpha, beta, -maxPlayer);
					// A higher rank replaces the list, and an equal rank appends its leaves, so
					// ties across all moves are kept.
					if(tempList[0].rank > copyCompList[0].rank){
                        copyCompList.Clear();
                        copyCompList.AddRange(tempList);
					} else if(tempList[0].rank == copyCompList[0].rank){
						copyCompList.AddRange(tempList);
					}
				}
			}

			return copyCompList;
		}

		if (maxPlayer == -1) {
			List<AIBoard> copyCompList = new List<AIBoard> ();
			AIBoard compBoard = new AIBoard ();
			// Mirror sentinel for the minimising side.
			compBoard.rank = 10000;
			copyCompList.Add (compBoard);
			for(int i = 0; i < 9; i++){
				AIBoard newBoard = nowBoard.toClone ();
				if (newBoard.isPlayed (i) == false) {
					newBoard.toPlayed (i);
					List<AIBoard>  temp = compBestMove (newBoard, maxDepth - 1, alpha, beta, -maxPlayer);
					if(temp[0].rank < copyCompList[0].rank){
						copyCompList.Clear();
						copyCompList.AddRange(temp);
					} else if(temp[0].rank == copyCompList[0].rank){
						copyCompList.AddRange(temp);
					}
				}
			}

			return copyCompList;
		}
	    	// Reached only when maxPlayer is neither 1 nor -1.
	    	return new List<AIBoard>();
	}
	/// <summary>
	/// Pass numMove takes every board with numMove pieces and plays each empty cell on a clone.
	/// Finished games go to endsBoards and the rest to playBoards, and then the expanded layer is
	/// removed. Boards reached by different move orders are kept separately.
	/// </summary>
	public void buildList(int move)
	{
		int numMove = 0;

		while (numMove < move) {
			int size = playBoards.Count;
			int numIndex = playBoards.FindIndex (x => x.order == numMove);
			// size is taken before this loop, so boards added during the pass are expanded in the
			// next pass.
			for (int j = numIndex; j < size; j++) {

				for (int i = 0; i < 9; i++) {

					if (playBoards [j].isPlayed (i) == false) {
						AIBoard newBoard = playBoards [j].toClone ();
						newBoard.toPlayed (i);

						if (newBoard.isGameEnd () == true) {

							endsBoards.Add (newBoard);
						} else {

							playBoards.Add (newBoard);
						}
					}
				}
			}

			playBoards.RemoveAll (x => x.order == numMove);
			print (numMove + " " + playBoards.Count + " " + endsBoards.Count);
			numMove++;
		}

		for (int i = 0; i < endsBoards.Count; i++) {
            compScore.toClone(endsBoards[i]);
            endsBoards[i].scoreO = compScore.compTotalScore(1);
            endsBoards[i].scoreX = compScore.compTotalScore(-1);
		}

        // Sort followed by Reverse gives descending scoreO; indexPaths records each board's place
        // in that order.
        endsBoards.Sort((x, y) => x.scoreO.CompareTo(y.scoreO));
        endsBoards.Reverse();
		for (int i = 0; i < endsBoards.Count; i++) {
			endsBoards [i].indexPaths = i;
		}
		
		endsWinBoards.AddRange (endsBoards);
		// Keeps boards where scoreO is at least scoreX, so ties count as wins. posLossBoards below
		// keeps only the strict losses, so the two lists split posiBoards between them.
		endsWinBoards.RemoveAll (x=> x.scoreO < x.scoreX );
		// A null result from the deserializer becomes an empty list.
		posiBoards = UnityXMLSerializer.DeserializeFromXMLFile<List<AIBoard>> ("TerminalPositions.xml") ?? new List<AIBoard> ();
		posiWinBoards.AddRange (posiBoards);
		posiWinBoards.RemoveAll (x=> x.scoreO < x.scoreX );


		posLossBoards.AddRange (posiBoards);
		posLossBoards.RemoveAll (x=> x.scoreO >= x.scoreX );

		if (endsBoards.Count > 1) {
            print("BUILT " + endsBoards[0].scoreO + " " + endsBoards[0].scoreX);
		}
	}

	/// <summary>
	/// The live board needs at least one empty cell, or this loop never ends.
	/// </summary>
	public int compBestMove ()
	{
			int numBox = 0;
			do {
				numBox = UnityEngine.Random.Range (0, 9);
			} while (iBoard.isPlayed (numBox) == true);
			return numBox;
		}

	/// <summary>
	/// endsBoards must be non-empty, since the first pass reads moveBoards[0]. Each pass keeps the
	/// first remaining board and removes every board with the same nine cells, including itself, so
	/// the loop ends. Because endsBoards is sorted by descending scoreO, the first board found for
	/// each position is the one kept.
	/// </summary>
	public void removeDupe ()
	{
		moveBoards.Clear ();
		moveBoards.AddRange (endsBoards);
		posiBoards.Clear ();
		
		int countDupe = 0;
		print("PRE-deDUPE "+ posiBoards.Count +" "+ endsBoards.Count +" "+countDupe+" "+moveBoards.Count);
		do {
			countDupe++;
			posiBoards.Add (moveBoards [0]);
			moveBoards.RemoveAll (x => x.toFull (posiBoards [posiBoards.Count - 1].player) == true);

		} while (moveBoards.Count > 0);
		countDupe = 0;
		for (; countDupe < posiBoards.Count; countDupe++) {
			posiBoards [countDupe].indexPositions = countDupe;
			}

		print("POST-deDUPE "+ posiBoards.Count +" "+ endsBoards.Count +" "+countDupe +" "+ moveBoards.Count);
		UnityXMLSerializer.SerializeToXMLFile<List<AIBoard>> ("TerminalPositions.xml", posiBoards, true);
	}
}
