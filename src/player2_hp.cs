/*
 * Holds the opponent's health. Once hp is zero or below it plays the die animation, records a
 * player win in the "win" preference, and opens the end panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class player2_hp : MonoBehaviour {

	public Slider slider;
	public int hp = 100;
	public GameObject paWin;
	
	private Animator anim;
	
	void Start () 
	{
		slider.value = hp;
		anim = gameObject.GetComponent<Animator>();
	}
	
	public void win()
	{
		paWin.active = true;
	}
	// Update is called once per frame
	void Update () {
		// The die trigger fires only while the panel is hidden; win() shows it in the same frame,
		// so the animation starts once. The preference and panel are still set again every frame
		// after that.
		if(hp <= 0)
		{	if(paWin.active == false)
			{anim.SetTrigger ("die");}
			PlayerPrefs.SetInt("win",1);
				win();
		}
	}
}
