/*
 * On start, opens the help menu if Profile reports a first run; restart resets betting, play and
 * win, in that order.
 */
using UnityEngine;

public class Game : MonoBehaviour {
    public ScreenFlow iScreen;
    public Profile iProfile;
    public Options iOptions;
    public Bet iBet;
    public Play iPlay;
    public Win iWin;
    public AIPlay compPlay;

    public bool first;

    // Use this for initialization
    void Start() {
        if (iProfile.isFirst()) {
            iScreen.onPress("helpMenu");
        }
    }

    // Update is called once per frame
    void Update() {
    }

    public void restart() {
        iBet.restart();
        iPlay.restart();
        iWin.restart();
    }
}
