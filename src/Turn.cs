using UnityEngine;

public class Turn : MonoBehaviour {
	// Use this for initialization
	void Start () {
		startup ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void startup()
	{
		restart ();
	}
	
	public void restart ()
	{
		// Read from the statics, so changes made with pressOK apply from the next restart.
		firstMove = Options.firstMove;
		player = firstMove;
	}


	public void nextGame()
	{
		// With altPlay at -1 the starting side flips each game, and with 1 it stays the same.
		firstMove *= Options.altPlay;
		player = firstMove;
	}

	public void nextTurn ()
	{
		player = -player;
	}
	public void prevTurn ()
	{
		player = -player;
	}

	public int player;	
	public int firstMove;

}	//fim
