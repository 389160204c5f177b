/*
 * Changes which object of the array is active, advancing one place per press of a 70-pixel button
 * near the top right.
 */
using UnityEngine;

public class Swapper9 : MonoBehaviour {
	
	public GameObject[] character;
	public int index;
	
	public Texture btn_tex;
	
	void Awake() {
		foreach (GameObject go in character)
			go.SetActive (false);
		
		character [0].SetActive (true);
	}
	void OnGUI () {
		// An offset of 220 puts the button's right edge 150 pixels from the screen's right edge.
		if (GUI.Button (new Rect (Screen.width-220, 0, 70, 70),btn_tex)) {
			character[index].SetActive (false);
			
			if (++index >= character.Length)
				index = 0;
			
			character [index].SetActive (true);
		}
	}
}
