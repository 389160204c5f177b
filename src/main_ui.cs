/*
 * Button handler that loads the "game_ep01" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class main_ui : MonoBehaviour
{

	public void btnStart ()
	{
		
		Application.LoadLevel ("game_ep01");
		
	}
}
