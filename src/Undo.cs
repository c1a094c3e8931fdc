/*
 * Holds an empty setUndo hook that takes a screen name; nothing runs.
 */
using UnityEngine;

public class Undo : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void setUndo (string screen)
	{

	}

}
