/*
 * Hides every object on wake, then moves to the next one each time its top-right button is
 * pressed.
 */
using UnityEngine;

public class Swapper8 : MonoBehaviour {
	
	public GameObject[] character;
	public int index;
	
	public Texture btn_tex;
	
	void Awake() {
		foreach (GameObject go in character)
			go.SetActive (false);
		
		// Element 0 is shown here whatever starting value index has.
		character [0].SetActive (true);
	}
	void OnGUI () {
		if (GUI.Button (new Rect (Screen.width-145, 0, 70, 70),btn_tex)) {
			character[index].SetActive (false);
			
			if (++index >= character.Length)
				index = 0;
			
			character [index].SetActive (true);
		}
	}
}
