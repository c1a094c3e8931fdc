/*
 * Chooses which of eight bet slots a computer player takes. Levels 1 to 3 draw a slot at random.
 * Level 0 walks a fixed preference order, picked by the bet type's name (Minor or Major) and by
 * the signs of firstMove and numPlayer. It returns the first slot that bet.isBet reports as free.
 * In some orders the owner of the slot taken first, read through bet.isWho, selects the rest of
 * the sequence, and -1 signals that no rule matched or that every slot in the chosen order is
 * already bet.
 */
using UnityEngine;
public class AIBet : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {

    }

    /// <summary>
    /// For level 0 to return a slot, firstMove and numPlayer must each be 1 or -1. The slot numbers
    /// match the patterns scored by AIScore.countBet, where slot 0 is three 1 cells and slot 7 is
    /// three -1 cells.
    /// </summary>
    public int compMove(int level, int firstMove, int numPlayer, BetType bet)
    {
        // Levels 1 to 3 pick a bet slot at random; Random.Range with ints excludes the upper
        // bound, so any slot from 0 to 7 can be drawn here.
        if (level == 1 || level == 2 || level == 3) { return Random.Range(0, 8); }
        else if (level == 0)
        {
            // Minor orders cover all eight slots, so with a covered sign pair a slot is returned
            // until every slot has been bet.
            if (bet.nameBetType == "Minor")
            {
                // Tries slot 0, then 5, 1 and 4 (the countBet patterns whose middle cell is 1),
                // then 2, 3 and 6 (middle cell -1), and slot 7 last. For example, with 0 and 5
                // already bet the call returns 1. The R R branch mirrors this with 7, 6, 3, 2,
                // then 4, 1, 5, 0.
                if (firstMove == 1 && numPlayer == 1)
                {
                    // B B
                    if (!bet.isBet(0)) { return 0; }
                    else if (!bet.isBet(5)) { return 5; }
                    else if (!bet.isBet(1)) { return 1; }
                    else if (!bet.isBet(4)) { return 4; }
                    else if (!bet.isBet(2)) { return 2; }
                    else if (!bet.isBet(3)) { return 3; }
                    else if (!bet.isBet(6)) { return 6; }
                    else if (!bet.isBet(7)) { return 7; }
                }
                else if (firstMove == -1 && numPlayer == -1)
                {
                    // R R
                    if (!bet.isBet(7)) { return 7; }
                    else if (!bet.isBet(6)) { return 6; }
                    else if (!bet.isBet(3)) { return 3; }
                    else if (!bet.isBet(2)) { return 2; }
                    else if (!bet.isBet(4)) { return 4; }
                    else if (!bet.isBet(1)) { return 1; }
                    else if (!bet.isBet(5)) { return 5; }
                    else if (!bet.isBet(0)) { return 0; }
                }
                else if (firstMove == -1 && numPlayer == 1)
                {
                    // R B always start with 000
                    if (!bet.isBet(0)) { return 0; }
                    else
                    {
                        // Reached only once slot 0 is bet. An owner value of 1 or of 2 continues
                        // with 5, 1, 4, 2, 3, 6, 7, while any other owner value falls through to
                        // -1.
                        if (bet.isWho(0) == 1)
                        {
                            // B
                            if (!bet.isBet(5)) { return 5; }
                            else if (!bet.isBet(1)) { return 1; }
                            else if (!bet.isBet(4)) { return 4; }
                            else if (!bet.isBet(2)) { return 2; }
                            else if (!bet.isBet(3)) { return 3; }
                            else if (!bet.isBet(6)) { return 6; }
                            else if (!bet.isBet(7)) { return 7; }
                        }
                        else if (bet.isWho(0) == 2)
                        {
                            // R
                            if (!bet.isBet(5)) { return 5; }
                            else if (!bet.isBet(1)) { return 1; }
                            else if (!bet.isBet(4)) { return 4; }
                            else if (!bet.isBet(2)) { return 2; }
                            else if (!bet.isBet(3)) { return 3; }
                            else if (!bet.isBet(6)) { return 6; }
                            else if (!bet.isBet(7)) { return 7; }
                        }
                    }
                }
                else if (firstMove == 1 && numPlayer == -1)
                {
                    // B R always start with 111
                    if (!bet.isBet(7)) { return 7; }
                    else
                    {
                        // Slot 7 is bet at this point. For owner 2 the order is 6, 3, 2, 4, 1, 5,
                        // 0; for owner 1, slot 2 moves to the front, giving 2, 6, 3, 4, 1, 5, 0.
                        if (bet.isWho(7) == 2)
                        {
                            // R
                            if (!bet.isBet(6)) { return 6; }
                            else if (!bet.isBet(3)) { return 3; }
                            else if (!bet.isBet(2)) { return 2; }
                            else if (!bet.isBet(4)) { return 4; }
                            else if (!bet.isBet(1)) { return 1; }
                            else if (!bet.isBet(5)) { return 5; }
                            else if (!bet.isBet(0)) { return 0; }
                        }
                        else if (bet.isWho(7) == 1)
                        {
                            // B
                            if (!bet.isBet(2)) { return 2; }
                            else if (!bet.isBet(6)) { return 6; }
                            else if (!bet.isBet(3)) { return 3; }
                            else if (!bet.isBet(4)) { return 4; }
                            else if (!bet.isBet(1)) { return 1; }
                            else if (!bet.isBet(5)) { return 5; }
                            else if (!bet.isBet(0)) { return 0; }
                        }
                    }
                }
            }
            else if (bet.nameBetType == "Major")
            {
                // always 111 and 000
                if (firstMove == 1 && numPlayer == 1)
                {
                    // Major orders list only three slots per case and never 0 or 7, so once 5, 1
                    // and 4 are all bet this case falls through to -1. The R R case below uses 2,
                    // 3 and 6 instead, the patterns whose middle cell is -1.
                    if (!bet.isBet(5)) { return 5; }
                    else if (!bet.isBet(1)) { return 1; }
                    else if (!bet.isBet(4)) { return 4; }
                }
                else if (firstMove == -1 && numPlayer == -1)
                {
                    if (!bet.isBet(2)) { return 2; }
                    else if (!bet.isBet(3)) { return 3; }
                    else if (!bet.isBet(6)) { return 6; }
                }
                else if (firstMove == -1 && numPlayer == 1)
                {
                    if (!bet.isBet(5)) { return 5; }
                    else
                    {
                        // Slot 5 is taken at this point; an owner of 1 or of 2 continues with 1,
                        // then 4.
                        if (bet.isWho(5) == 1)
                        {
                            // R B
                            if (!bet.isBet(1)) { return 1; }
                            else if (!bet.isBet(4)) { return 4; }
                        }
                        else if (bet.isWho(5) == 2)
                        {
                            // R R
                            if (!bet.isBet(1)) { return 1; }
                            else if (!bet.isBet(4)) { return 4; }
                        }
                    }
                }
                else if (firstMove == 1 && numPlayer == -1)
                {
                    // Mirrors the case above: slot 2 goes first, then 3 and 6 follow for owner 2
                    // or owner 1.
                    if (!bet.isBet(2)) { return 2; } // B R
                    else
                    {
                        if (bet.isWho(2) == 2)
                        {
                            // R R
                            if (!bet.isBet(3)) { return 3; }
                            else if (!bet.isBet(6)) { return 6; }
                        }
                        else if (bet.isWho(2) == 1)
                        {
                            // R B
                            if (!bet.isBet(3)) { return 3; }
                            else if (!bet.isBet(6)) { return 6; }
                        }
                    }
                }
            }
        }
        // Reached when the level is outside 0 to 3, the bet name is neither Minor nor Major, the
        // sign pair is not covered, or every slot in the chosen order is already bet.
        return -1;
    }
}
