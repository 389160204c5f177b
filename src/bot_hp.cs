/*
 * Tracks a health value shown on a slider and opens the win panel on every frame once hp is zero
 * or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class bot_hp : MonoBehaviour {
	public Slider slider;
	public int hp = 100;
	public GameObject paWin;
	
	
	private Animator anim;
	
	void Start () 
	{
		// The slider is filled from hp only once here; later hp changes don't move it from this
		// class.
		slider.value = hp;
		anim = gameObject.GetComponent<Animator>();
	}
	
	public void win()
	{
		paWin.active = true;
	}
	
	void Update () {
		if(hp <= 0)
		{
			win();
		}
	
	}
	
}
