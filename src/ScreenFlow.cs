/*
 * Switches UI screens by layer. screenCurrent holds the visible screen of each layer, and
 * showPress brings the named screen in and hides the one it replaces on that layer. removePress
 * hides an overlay and shows again the screen one layer below.
 */
using UnityEngine;

public class ScreenFlow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void onPress (string name)
	{
		// Names that match no branch do nothing; several names can share a screen and differ only
		// by layer.
		if (name == "splash") {
			showPress (screenSplash, 2);
		}

		if (name == "profile") {
			showPress (screenProfile, 2);
		}

		if (name == "menu") {
			showPress (screenMenu, 3);
		}

		if (name == "game") {
			// "game" fills two layers at once, with the bet screen on top of the board.
			showPress (screenGame, 4);
			showPress (screenBet, 5);
		}

		if (name == "continue") {
			showPress (screenContinue, 4);
		}
		
		if (name == "optionsMenu") {
			showPress (screenOptions, 4);
		}
		
		if (name == "optionsGame") {
			showPress (screenOptions, 6);
		}

		if (name == "helpMenu") {
			showPress (screenHelp, 4);
		}
		
		if (name == "helpGame") {
			showPress (screenHelp, 6);
		}

		if (name == "helpOptions") {
			showPress (screenHelp, 6);
		}

		if (name == "bet") {
			showPress (screenBet, 5);
		}

		if (name == "play") {
			showPress (screenPlay, 5);
		}	

		if (name == "win") {
			showPress (screenWin, 5);
		}

		if (name == "gameContinue") {
			showPress (screenBet, 5);
		}

	}

	public void offPress(string name)
	{
		if (name == "optionsGame") {
			removePress (screenOptions, 6);
		}
	}

	private void showPress (Transform screen, int layer)
	{
		screen.gameObject.SetActive (true);

		// screenCurrent needs an entry for this layer beforehand. Showing the screen that is
		// already current leaves it active.
		if (screen.gameObject != screenCurrent [layer].gameObject) {
			screenCurrent [layer].gameObject.SetActive (false);
			screenCurrent [layer] = screen;
		}
	}
	
	public void removePress (Transform screen, int layer)
	{
		screen.gameObject.SetActive (false);
		// Shows the layer below again but leaves screenCurrent[layer] pointing at the screen that
		// was just hidden.
		screenCurrent [(layer - 1)].gameObject.SetActive (true);
		
		
	}

	public Transform[] buttonProfile;
	public Transform buttonGame;
	public Transform buttonContinue;
	public Transform buttonOptions;
	public Transform buttonHelp;

	public Transform screenSplash;
	public Transform screenMatch;
	public Transform screenProfile;
	public Transform screenMenu;
	public Transform screenGame;
	public Transform screenContinue;
	public Transform screenOptions;
	public Transform screenHelp;
	public Transform screenBet;
	public Transform screenPlay;
	public Transform screenWin;
	
	public Transform buttonUndo;
	public Transform buttonPower;

	public Transform[] screenCurrent;


}
