/*
 * Holds one stage's slots in bet, where 0 means free and any other value is the owning player's
 * code; Bet reads and writes these slots by index.
 */
using UnityEngine;

public class BetType : MonoBehaviour {
    /// <summary>
    /// Bet matches this against "Minor" and "Major" to bind its two stages.
    /// </summary>
    public string nameBetType;
    public int[] bet;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public bool isBet(int numOrder) {
        if (bet[numOrder] != 0) {
            return true;
        }
        else {
            return false;
        }
    }
    public int isWho(int numOrder) {
        return bet[numOrder];
    }
    public void setBet(int numOrder, int numPlayer) {
        bet[numOrder] = numPlayer;
    }
    public void unBet(int numOrder) {
        bet[numOrder] = 0;
    }
    public void reset() {
        for (int i = 0; i < bet.Length; i++) {
            bet[i] = 0;
        }
    }
}
