/*
 * Pause menu buttons: show or hide the pause object, reload the level scene, or go to the
 * "game_main" scene.
 */
using UnityEngine;

public class pause_ui : MonoBehaviour {
	
	public GameObject btnPause;
	
	public void btnResume(){
		// Flips the object's active state, so the same button both opens and closes it.
		if(btnPause.active == true)
		{	
			
			btnPause.active = false;
		}
		else{
			btnPause.active = true;

		}
		
	}
	
	public void btnRetry(){
	
		Application.LoadLevel ("game_ep01");
	}
	public void btnMainMenu(){
	
		Application.LoadLevel ("game_main");
	}
}
