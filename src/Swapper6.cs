/*
 * Hides the current object and shows the next one on each press of a square button near the
 * screen's top right.
 */
using UnityEngine;

public class Swapper6 : MonoBehaviour {
	
	public GameObject[] character;
	public int index;
	
	public Texture btn_tex;
	
	void Awake() {
		foreach (GameObject go in character)
			go.SetActive (false);
		
		character [0].SetActive (true);
	}
	void OnGUI () {
		if (GUI.Button (new Rect (Screen.width-220, 0, 70, 70),btn_tex)) {
			character[index].SetActive (false);
			
			// The index is incremented first and then wrapped: with three objects, 2 becomes 3 and
			// then 0.
			if (++index >= character.Length)
				index = 0;
			
			character [index].SetActive (true);
		}
	}
}
