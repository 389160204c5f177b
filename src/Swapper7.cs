/*
 * Cycles through the array's objects one at a time, driven by a square button in the screen's
 * top-right corner.
 */
using UnityEngine;

public class Swapper7 : MonoBehaviour {
	
	public GameObject[] character;
	public int index;
	
	public Texture btn_tex;
	
	void Awake() {
		foreach (GameObject go in character)
			go.SetActive (false);
		
		character [0].SetActive (true);
	}
	void OnGUI () {
		// The offset of 70 equals the button width, so the button sits flush against the right
		// edge.
		if (GUI.Button (new Rect (Screen.width-70, 0, 70, 70),btn_tex)) {
			character[index].SetActive (false);
			
			if (++index >= character.Length)
				index = 0;
			
			character [index].SetActive (true);
		}
	}
}
