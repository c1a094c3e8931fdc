/*
 * Manages three profile slots, P1 to P3. It labels their buttons from stored names, passes the
 * chosen tag to Options so that settings keys use it, and stores the entered name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Profile : MonoBehaviour {

	// Use this for initialization
	void Start () {
		start ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public Options iOptions;

	public InputField inputName;
	public Text profileName1; 
	public Text profileName2; 
	public Text profileName3; 

	public string profileName;

	public void start () {
		for (int num = 1; num <= 3; num++) {
			// The key "P" + num + " Profile Name" is used when present; otherwise the slot gets a
			// default label.
			if (PlayerPrefs.HasKey ("P" + num + " Profile Name")) {
				switch (num) {
				case 1:
					{
						profileName1.text = PlayerPrefs.GetString ("P1 Profile Name");
						break;
					} 
				case 2:
					{
						profileName2.text = PlayerPrefs.GetString ("P2 Profile Name");
						break;
					}	
				case 3:
					{
						profileName3.text = PlayerPrefs.GetString ("P3 Profile Name");
						break;
					}	
				}
				
			} else {
				switch (num) {
				case 1:
					{
						profileName1.text = "Profile 1";
						break;
					} 
				case 2:
					{
						profileName2.text = "Profile 2";
						break;
					}	
				case 3:
					{
						profileName3.text = "Profile 3";
						break;
					}	
				}
			}
		}
	}

	public void setFirst ()
	{
		// startup runs before gameStart, so this call still loads the profile from PlayerPrefs,
		// and later startups keep the statics.
		iOptions.startup ();
		iOptions.gameStart ();
	}

	public void setProfileTag (string str)
	{
		iOptions.setProfileTag (str);
		profileName = str;
		inputName.text = PlayerPrefs.GetString (str + " Profile Name");
	}
	public void setProfileName ()
	{
		// Stores 1 under the bare tag, for example the key "P1".
		PlayerPrefs.SetInt(profileName, 1);
		
		if (inputName.text != string.Empty) {
			PlayerPrefs.SetString (profileName + " Profile Name", inputName.text);
		} else {
			// An empty input stores a fallback name that starts with a space.
			if (profileName == "P1") {
				PlayerPrefs.SetString (profileName + " Profile Name", " Player 1");
			} else if (profileName == "P2") {
				PlayerPrefs.SetString (profileName + " Profile Name", " Player 2");
			}
			if (profileName == "P3") {
				PlayerPrefs.SetString (profileName + " Profile Name", " Player 3");
			}


		}
	}

	public bool isFirst ()
	{
		// Works once per profile: Options.startup writes "Help To Play" on the first run, the
		// first call flips it and returns true, and later calls return false.
		if (PlayerPrefs.GetString (profileName + " Load First") == "Help To Play") {
			PlayerPrefs.SetString (profileName + " Load First", "Help Played");
			return true;
		}

		return false;
	}

	public void testResetPrefs()
	{
		// Removes every key, including all profiles' options and first-run markers.
		PlayerPrefs.DeleteAll ();
	}
}
