/*
 * Shows the end-of-round button label from the saved "win" flag. On a press, it moves to the next
 * level after a win or back to level 1 after a loss, then reloads the level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class win_ui : MonoBehaviour
{
	
	public Text txtBtn;
	void Start ()
	{
		// A missing "win" key reads as 0, so the label shows RETRY.
		if(PlayerPrefs.GetInt("win") == 1)
		{
			txtBtn.text = "NEXT LEVEL";	
			
		}else{
		
			txtBtn.text = "RETRY";
		}
		
	}
	
	public void btnNext()
	{
		if(PlayerPrefs.GetInt("win") == 1)
		{
			
			// For example, lv 4 with lvmax 4 becomes lv 5, and lvmax is raised to 5 below because
			// 5 >= 4.
			PlayerPrefs.SetInt("lv",PlayerPrefs.GetInt("lv") + 1);


			if (PlayerPrefs.GetInt ("lv") >= PlayerPrefs.GetInt ("lvmax")) 
			{			
				PlayerPrefs.SetInt ("lvmax", PlayerPrefs.GetInt ("lv"));
			}

			

			Application.LoadLevel ("game_ep01");
		}else{
			// A loss resets progress to level 1 but keeps lvmax.
			PlayerPrefs.SetInt("lv",1);
			Application.LoadLevel ("game_ep01");
		}
	}
}
