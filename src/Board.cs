/*
 * Tracks a board whose player array holds each cell's owner (0 when empty) and whose move array
 * records the cell played on each move. order counts the moves; toPlayed and unPlayed push and pop
 * that history and step play's turn forward or back.
 */
using UnityEngine;

public class Board : MonoBehaviour {
    public Play play;
    public Turn turn;
    public Score score;

    public int[] player, move;
    public int order;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void reset() {
        for (int i = 0; i < player.Length; i++) {
            player[i] = 0;
            move[i] = 0;
        }
        order = 0;
    }

    public bool isPlayed(int num) {
        if (player[num] != 0) {
            return true;
        }
        else {
            return false;
        }
    }

    public int isWho(int num) {
        return player[num];
    }

    public void toPlayed(int num) {
        order++;
        // order is incremented before it is written, so move[0] stays unused and move needs more
        // elements than the maximum number of moves.
        move[order] = num;
        player[num] = turn.player;
        play.nextTurn();
    }

    public void unPlayed(int num) {
        move[order] = 0;
        player[num] = 0;
        order--;
        play.prevTurn();
    }

    /// <summary>
    /// The game ends after nine moves, or when Score.countTrigrams returns a nonzero count for
    /// either argument triple.
    /// </summary>
    public bool isGameEnd() {
        if (order >= 9) {
            return true;
        }
        int count = 0;
        count += score.countTrigrams(1, 1, 1);
        count += score.countTrigrams(2, 2, 2);
        if (count != 0) {
            return true;
        }
        return false;
    }
}
