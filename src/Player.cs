using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public string namePlayer;
	/// <summary>
	/// Side value compared with Turn.player: 1 for O and -1 for X.
	/// </summary>
	public int num;

	public bool computer = false;

	public Sprite sprite;


}
