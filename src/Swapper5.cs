/*
 * Shows one object of the array at a time, stepping to the next one whenever the top-right button
 * is pressed.
 */
using UnityEngine;

public class Swapper5 : MonoBehaviour {

	public GameObject[] character;
	public int index;

	public Texture btn_tex;

	void Awake() {
		foreach (GameObject go in character)
			go.SetActive (false);

		character [0].SetActive (true);
	}
	void OnGUI () {
		// The 70-pixel button spans from width-145 to width-75 horizontally, at the very top of
		// the screen.
		if (GUI.Button (new Rect (Screen.width-145, 0, 70, 70),btn_tex)) {
			character[index].SetActive (false);

			if (++index >= character.Length)
				index = 0;

			character [index].SetActive (true);
		}
	}
}
