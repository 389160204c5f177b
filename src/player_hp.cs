/*
 * Holds the player's health. Once hp is zero or below it plays the die animation, records a loss,
 * and opens the end panel. A one-use button restores full health.
 */
using UnityEngine;
using UnityEngine.UI;

public class player_hp : MonoBehaviour {

	public Slider slider;
	public int hp = 100;
	public GameObject paWin;
	
	private Animator anim;
	
	public GameObject btnSkill4;
	 bool wingame;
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
		if(hp <= 0)
		{
			// The die trigger runs only while the panel is hidden, and win() shows it right away,
			// so it plays once.
			if(paWin.active == false)
			{anim.SetTrigger ("die");}
			// A value of 0 makes win_ui offer RETRY and reset the level.
			PlayerPrefs.SetInt("win",0);
			win();
		}
	}
	
	public void btnSkill04()
	{
		// Restores hp to 100 and updates the slider. Hiding the button makes this a one-use heal.
		hp = 100;
		slider.value = hp;
		btnSkill4.active = false;
	}
}
