/*
 * Keeps game settings in three tiers. The first is per-profile PlayerPrefs keys. The second is
 * static fields that the rest of the game reads, such as Options.playerOType, t3Pts, firstMove and
 * altPlay in Play, Turn and Score. The third is per-instance Current fields that the options
 * screen edits. Values move between tiers by copying: optionsLoadFile fills the statics from
 * prefs, optionsLoadStatic copies the statics into Current, and getValue reads the UI into
 * Current. optionsSaveStatic or optionsSaveFile then publish Current, and refresh pushes Current
 * back into the controls. A small generic helper alongside writes and reads an object as an XML
 * file.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine.UI;
/// <summary>
/// Xml serializer.
/// </summary>
public static class UnityXMLSerializer
{
    static System.Type[] extraSerializeTypes;
    /// <param name="overWrite">if set to <c>true</c> allow to overwrite file.</param>
    public static bool SerializeToXMLFile<T>(string writePath, object serializableObject, bool overWrite = true)
    {
        if (File.Exists(writePath) && !overWrite) { return false; }

        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
        using (FileStream fs = File.Create(writePath))
        {
            serializer.Serialize(fs, serializableObject);
        }

        return true;
    }
    public static T DeserializeFromXMLFile<T>(string readPath)
    {
        // A missing file yields default(T), for example null for a class type. Otherwise the
        // reader ignores DTD declarations and has no resolver, so no external resources are
        // fetched while deserializing.
        if (!File.Exists(readPath)) { return default(T); }

        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
        using (FileStream fs = File.OpenRead(readPath))
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fs, settings))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
/// <summary>
/// profileTag has to be set through setProfileTag before startup, because every PlayerPrefs key is
/// that tag followed by a fixed suffix.
/// </summary>
public class Options : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		startup ();
	}
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each time the panel is enabled, edits that were never applied are dropped: Current is
	/// refilled from the statics and shown again.
	/// </summary>
	void OnEnable ()
	{
		optionsLoadStatic ();
		refresh ();
	}


	public ButtonOptionsGroup firstMoveGroup;
	
	public Blink altPlayerO;
	public Blink altPlayerX;

	public ButtonOptionsGroup playerOGroup;
	public ButtonOptionsGroup playerXGroup;
	public ButtonOptionsGroup computerOLvlGroup;
	public ButtonOptionsGroup computerXLvlGroup;

	public ButtonOptionsValue minorBetQtyButton;
	public ButtonOptionsValue minorBetPtsButton;
	
	public ButtonOptionsValue majorBetQtyButton;
	public ButtonOptionsValue majorBetPtsButton;
	
	public ButtonOptionsValue t3PtsButton;
	
	public ButtonOptionsValue matchQtyButton;
	public ButtonOptionsValue matchPtsButton;

	public Transform limit;
	public Text warning;


	/// <summary>
	/// Static copies shared by every instance and read directly by Play, Turn and Score; these are
	/// the values the running game uses.
	/// </summary>
	public static int firstMove;
	public static int altPlay;
	
	public static int playerOType;
	public static int playerXType;
	
	public static int computerOLvl;
	public static int computerXLvl;

	public static int minorBetQty;
	public static int minorBetPts;

	public static int majorBetQty;
	public static int majorBetPts;

	public static int t3Pts;

	public static int matchQty;
	public static int matchPts;


	/// <summary>
	/// Working copies edited by the options screen. They reach the game only through
	/// optionsSaveStatic and reach PlayerPrefs only through optionsSaveFile.
	/// </summary>
	public int firstMoveCurrent;
	public int altPlayCurrent;
	
	public int playerOTypeCurrent;
	public int playerXTypeCurrent;
	
	public int computerOLvlCurrent;
	public int computerXLvlCurrent;
	
	public int minorBetQtyCurrent;
	public int minorBetPtsCurrent;
	
	public int majorBetQtyCurrent;
	public int majorBetPtsCurrent;
	
	public int t3PtsCurrent;
	public int matchQtyCurrent;
	public int matchPtsCurrent;


	public string profileTag;

	/// <summary>
	/// Being static, it stays true across scene loads until gameStart clears it. While it is true,
	/// startup reloads the statics from PlayerPrefs.
	/// </summary>
	public static bool firstStart = true;
	
	public void startup ()
	{


		limit.gameObject.SetActive(false);
		
		// The marker key is absent only on a profile's first run. Defaults go to the statics, are
		// copied to Current and are persisted, so the later optionsLoadFile reads real values
		// instead of the 0 that GetInt returns for missing keys. The "Help To Play" value is the
		// flag that Profile.isFirst later consumes.
		if (!PlayerPrefs.HasKey (profileTag + " Load First")) {
						optionsLoadFirst ();
						optionsLoadStatic ();
						optionsSaveFile ();
						PlayerPrefs.SetString (profileTag + " Load First", "Help To Play");
		}
		
		// Once gameStart has run, later startups keep the in-session statics, including changes
		// applied with OK but never saved, instead of reverting to the stored values.
		if (firstStart) {
			optionsLoadFile();
			optionsLoadStatic ();
		}
		refresh ();
	}

	public void setProfileTag(string str)
	{
		profileTag = str;
	}

	public void gameStart ()
	{
		firstStart = false;
	}
	
	/// <summary>
	/// For example, showWarning(1, 4) reveals the limit panel that startup hides and sets the text
	/// to "LIMIT: Mininum (1) Maximum (4)".
	/// </summary>
	public void showWarning (int min, int max)
	{
		limit.gameObject.SetActive(true);
		warning.text = "LIMIT: Mininum (" + min + ") Maximum (" + max + ")";
	}
	
	public void getValue ()
	{
		// altPlayCurrent is not read from the UI here because pressAlt changes it directly.
		firstMoveCurrent = firstMoveGroup.getFirstMove();
		
		playerOTypeCurrent = playerOGroup.getPlayerO ();
		playerXTypeCurrent = playerXGroup.getPlayerX ();
		
		computerOLvlCurrent = computerOLvlGroup.getComputerOLvl ();
		computerXLvlCurrent = computerXLvlGroup.getComputerXLvl ();

		minorBetQtyCurrent = minorBetQtyButton.getValue();
		minorBetPtsCurrent = minorBetPtsButton.getValue();

		majorBetQtyCurrent = majorBetQtyButton.getValue();
		majorBetPtsCurrent = majorBetPtsButton.getValue();

		t3PtsCurrent = t3PtsButton.getValue();

		matchQtyCurrent = matchQtyButton.getValue();
		matchPtsCurrent = matchPtsButton.getValue();
	}
	
	public void refresh ()
	{
		// The values are set first, so the updateValue calls in refreshDisplay run on the same
		// buttons after they hold the new values.
		refreshValue ();
		refreshDisplay ();
	}
	
	public void refreshValue ()
	{
		minorBetQtyButton.setValue (minorBetQtyCurrent);
		minorBetPtsButton.setValue (minorBetPtsCurrent);

		majorBetQtyButton.setValue (majorBetQtyCurrent);
		majorBetPtsButton.setValue (majorBetPtsCurrent);

		t3PtsButton.setValue (t3PtsCurrent);

		matchQtyButton.setValue (matchQtyCurrent);
		matchPtsButton.setValue (matchPtsCurrent);
	}
	
	public void refreshDisplay ()
	{
		firstMoveGroup.showFirstMove (firstMoveCurrent);
		
		// altPlay is 1 or -1. Turn.nextGame multiplies firstMove by Options.altPlay, so -1 swaps
		// the starting side every game and 1 keeps it; both markers blink while alternation is on.
		if (altPlayCurrent == -1) {
			altPlayerO.blink();
			altPlayerX.blink();
		} else {
			altPlayerO.stop();
			altPlayerX.stop();
		}
		
		playerOGroup.showPlayerO(playerOTypeCurrent);
		playerXGroup.showPlayerX(playerXTypeCurrent);
		
		computerOLvlGroup.showComputerOLvl(computerOLvlCurrent);
		computerXLvlGroup.showComputerXLvl(computerXLvlCurrent);

		minorBetQtyButton.updateValue ();
		minorBetPtsButton.updateValue ();

		majorBetQtyButton.updateValue ();
		majorBetPtsButton.updateValue ();

		t3PtsButton.updateValue ();

		matchQtyButton.updateValue ();
		matchPtsButton.updateValue ();
	}
	
	public void pressAlt ()
	{
		// Negation toggles between 1 and -1; a stored 0 would stay 0 and the markers would never
		// blink.
		altPlayCurrent = -altPlayCurrent;
		
		if (altPlayCurrent == -1) {
			altPlayerO.blink();
			altPlayerX.blink();
		} else {
			altPlayerO.stop();
			altPlayerX.stop();
		}
	}
	
	/*
	 * Arquivo
	 * 
	 */
	
	public void optionsLoadFile ()
	{
		// Each key is profileTag plus a suffix, and a missing key reads as 0.
		firstMove = PlayerPrefs.GetInt (profileTag + " First Move");
		altPlay = PlayerPrefs.GetInt (profileTag + " Alt Play");
		playerOType = PlayerPrefs.GetInt (profileTag + " Player O Type");
		playerXType = PlayerPrefs.GetInt (profileTag + " Player X Type");
		computerOLvl = PlayerPrefs.GetInt (profileTag + " Computer O Level");
		computerXLvl = PlayerPrefs.GetInt (profileTag + " Computer X Level");
		minorBetQty = PlayerPrefs.GetInt (profileTag + " Minor Bet Qty");
		minorBetPts = PlayerPrefs.GetInt (profileTag + " Minor Bet Pts");
		majorBetQty = PlayerPrefs.GetInt (profileTag + " Major Bet Qty");
		majorBetPts = PlayerPrefs.GetInt (profileTag + " Major Bet Pts");
		t3Pts = PlayerPrefs.GetInt (profileTag + " T3 Pts");
		matchQty = PlayerPrefs.GetInt (profileTag + " Match Qty");
		matchPts = PlayerPrefs.GetInt (profileTag + " Match Pts");
	}
	
	public void optionsSaveFile ()
	{
		PlayerPrefs.SetInt (profileTag + " First Move", firstMoveCurrent);
		PlayerPrefs.SetInt (profileTag + " Alt Play", altPlayCurrent);
		PlayerPrefs.SetInt (profileTag + " Player O Type", playerOTypeCurrent);
		PlayerPrefs.SetInt (profileTag + " Player X Type", playerXTypeCurrent);
		PlayerPrefs.SetInt (profileTag + " Computer O Level", computerOLvlCurrent);
		PlayerPrefs.SetInt (profileTag + " Computer X Level", computerXLvlCurrent);
		PlayerPrefs.SetInt (profileTag + " Minor Bet Qty", minorBetQtyCurrent);
		PlayerPrefs.SetInt (profileTag + " Minor Bet Pts", minorBetPtsCurrent);
		PlayerPrefs.SetInt (profileTag + " Major Bet Qty", majorBetQtyCurrent);
		PlayerPrefs.SetInt (profileTag + " Major Bet Pts", majorBetPtsCurrent);
		PlayerPrefs.SetInt (profileTag + " T3 Pts", t3PtsCurrent);
		PlayerPrefs.SetInt (profileTag + " Match Qty", matchQtyCurrent);
		PlayerPrefs.SetInt (profileTag + " Match Pts", matchPtsCurrent);
	}
	
	/// <summary>
	/// Writes the UI values to PlayerPrefs but leaves the statics unchanged, so the running game
	/// keeps its current values until OK is pressed or optionsLoadFile runs.
	/// </summary>
	public void pressSave ()
	{
		getValue ();
		optionsSaveFile ();
	}
	
	/*
	 * Memória
	 * 
	 */
	
	public void optionsLoadStatic ()
	{
		firstMoveCurrent = firstMove;
		altPlayCurrent = altPlay;
		playerOTypeCurrent = playerOType;
		playerXTypeCurrent = playerXType;
		computerOLvlCurrent = computerOLvl;
		computerXLvlCurrent = computerXLvl;
		minorBetQtyCurrent = minorBetQty;
		minorBetPtsCurrent = minorBetPts;
		majorBetQtyCurrent = majorBetQty;
		majorBetPtsCurrent = majorBetPts;
		t3PtsCurrent = t3Pts;
		matchQtyCurrent = matchQty;
		matchPtsCurrent = matchPts;
	}
	
	public void optionsSaveStatic ()
	{
		firstMove = firstMoveCurrent;
		altPlay = altPlayCurrent;
		playerOType = playerOTypeCurrent;
		playerXType = playerXTypeCurrent;
		computerOLvl = computerOLvlCurrent;
		computerXLvl = computerXLvlCurrent;
		minorBetQty = minorBetQtyCurrent;
		minorBetPts = minorBetPtsCurrent;
		majorBetQty = majorBetQtyCurrent;
		majorBetPts = majorBetPtsCurrent;
		t3Pts = t3PtsCurrent;
		matchQty = matchQtyCurrent;
		matchPts = matchPtsCurrent;
	}
	
	/*
	 * Padrão
	 */
	
	public void optionsLoadDefault ()
	{
		// Only Current is reset, so pressLoad shows the defaults in the UI without applying or
		// saving them.
		firstMoveCurrent = 1;  
		altPlayCurrent = -1;  
		playerOTypeCurrent = -1;  	// -1 Computador //1 Jogador
 		playerXTypeCurrent = 1; 	// -1 Computador //1 Jogador
 		computerOLvlCurrent = 2;	// 0 Level 0 //1 Level 1 //2 Level 2
	 	computerXLvlCurrent = 2;	// 0 Level 0 //1 Level 1 //2 Level 2
	 	minorBetQtyCurrent = 4;		// 1 ... 4
	 	minorBetPtsCurrent = 1;		// 1 ... n
	 	majorBetQtyCurrent = 1;		// 1 ... 4
	 	majorBetPtsCurrent = 4;		// 1 ... n
	 	t3PtsCurrent = 8;			// 0 ... n
	 	matchQtyCurrent = 3;		// 1 ... 8
	 	matchPtsCurrent = 75;		// 1 ... n
	}
	
	public void pressLoad ()
	{
		optionsLoadDefault ();
		refresh ();
	}

	public void optionsLoadFirst ()
	{
		// Holds the same values as optionsLoadDefault but writes them to the statics; startup uses
		// it on a profile's first run.
		firstMove = 1;  
		altPlay = -1;  
		playerOType = -1;  	// -1 Computador //1 Jogador
		playerXType = 1; 	// -1 Computador //1 Jogador
		computerOLvl = 2;	// 0 Level 0 //1 Level 1 //2 Level 2
		computerXLvl = 2;	// 0 Level 0 //1 Level 1 //2 Level 2
		minorBetQty = 4;	// 1 ... 4
		minorBetPts = 1;	// 1 ... n
		majorBetQty = 1;	// 1 ... 4
		majorBetPts = 4;	// 1 ... n
		t3Pts = 8;			// 0 ... n
		matchQty = 3;		// 1 ... 8 
		matchPts = 75;		// 1 ... n
	}
	/*
	 * / Usuário
	 */
	
	public void pressCancel ()
	{
		// Drops the edits by restoring Current from the statics.
		optionsLoadStatic ();
		refresh ();
	}
	
	public void pressOK ()
	{
		// Applies the edits to the running game for this session without writing PlayerPrefs.
		getValue ();
		optionsSaveStatic ();
	}
	
}
