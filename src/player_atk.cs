/*
 * Handles the player's turn. Skill buttons choose one special attack. Holding attack (atkDown)
 * makes the power slider sweep up and down, and releasing it (atk) fires using the slider value
 * plus wind. After each shot the wind is rolled again and the opponent's player2_atk.atk is
 * called, which later turns btnAtk back on, so the two sides take turns.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]

public class player_atk : MonoBehaviour
{
	
	public GameObject[] weapon;
	public Transform spawnPosition;
	private Animator anim;
	private int skill;
	
	/// <summary>
	/// Each skill button hides itself when pressed, so every skill is used once at most.
	/// </summary>
	public GameObject[] btnSkill;
	public UnityEngine.UI.Slider slider;
	public GameObject wind;
	private wind_setRo getWind;
	private int falling;
	private int charging;
	
	public GameObject btnAtk;
	private GameObject player02;
	
	private AudioSource audio;
	void Start ()
	{
		
		audio = GetComponent<AudioSource>();
		wind = GameObject.FindWithTag("wind");
		
		getWind = wind.GetComponent<wind_setRo>();
		anim = gameObject.GetComponent<Animator>();
	}

	//------------------------------------------ btn --------------------------------------
	
	public void btnSkill1()
	{
		// Stays set until the matching coroutine resets it to 0 at its start, so the skill applies
		// to one attack only.
		skill = 1;
		btnSkill[0].active = false;
	}
	
	public void btnSkill2()
	{
		
		skill = 2;
		btnSkill[1].active = false;
		
	}
	
	public void btnSkill3()
	{
		
		skill = 3;
		btnSkill[2].active = false;
	}
	//------------------------------------------ battle charge up and atk --------------------------------------
	// Update is called once per frame
	void Update () {
		
		// While charging, the slider moves by one unit per frame (it depends on frame rate, not
		// time): up while falling is 0, down while it is 1.
		if(falling == 0 && charging == 1)
		{slider.value += 1;}
		if(falling == 1 && charging == 1)
		{slider.value -= 1;}
		
		// The bounds flip direction, so from 0 the value climbs to 100, drops back to 0, and
		// repeats for as long as the button is held.
		if(slider.value >= 100){falling = 1;}
		if(slider.value <= 0){falling = 0;}
		
	}
	
	/// <summary>
	/// Always starts charging upward, keeping the slider value from the last shot.
	/// </summary>
	public void atkDown()
	{falling = 0;charging = 1;}
	
	public void atk()
	{
		// Stopping the charge freezes the slider, so the value read when the shot fires, 0.1 to
		// 0.3 s later, is the released one.
		charging = 0;
		anim.SetTrigger ("atk01");
		
		
		// These are separate ifs, but only one matches: the coroutines for 1 to 3 set skill to 0
		// before their first yield, which runs after the skill == 0 check has already passed.
		if(skill == 0)
		{
			StartCoroutine(actionAtk00());
			
		}
		if(skill == 1)
		{
			StartCoroutine(actionAtk01());
			
		}
		if(skill == 2)
		{
			StartCoroutine(actionAtk02());
			
			
		}
		if(skill == 3)
		{
			StartCoroutine(actionAtk03());
			
		}
		
		// Hidden until the opponent's attack turns it back on.
		btnAtk.active = false;
	}
	
	
	
	
	private IEnumerator actionAtk00()
	{
		yield return new WaitForSeconds(0.3f);
		audio.Play();
		GameObject projectile = Instantiate(weapon[0],spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(1.8f, 7, 0));	
		// Force is power*5 plus signed wind. For example, slider 60, wind 100 and windNum -1 give
		// 300 - 100 = 200. windNum is 0 until ranWind first runs, so the first shot has no wind.
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*(slider.value*5f + getWind.wind*getWind.windNum));
		
		
		// New wind is rolled after the force is applied, so the opponent's turn and the player's
		// next shot see the new values.
		getWind.ranWind();
		
		// Hands the turn to the opponent; an object tagged "player02" with player2_atk must exist.
		player02 = GameObject.FindWithTag ("player02");
		player02.GetComponent<player2_atk>().atk();
	}
	
	
		
	private IEnumerator actionAtk01()
	{
		skill = 0;
		yield return new WaitForSeconds(0.1f);
		audio.Play();
		
		// Three shots 0.1 s apart, offset vertically by 0, +0.2 and -0.2. All use the same frozen
		// power and wind, and wind is rolled once after the burst.
		GameObject projectile = Instantiate(weapon[0],new Vector3(0,0,0) + spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*(slider.value*5f + getWind.wind*getWind.windNum));
		
		
		yield return new WaitForSeconds(0.1f);
		audio.Play();
		projectile = Instantiate(weapon[0],new Vector3(0,0.2f,0) + spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*(slider.value*5f + getWind.wind*getWind.windNum));
		
		yield return new WaitForSeconds(0.1f);
		audio.Play();
		projectile = Instantiate(weapon[0],new Vector3(0,-0.2f,0) + spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*(slider.value*5f + getWind.wind*getWind.windNum));
		
		
		
		getWind.ranWind();
		
		player02 = GameObject.FindWithTag ("player02");
		player02.GetComponent<player2_atk>().atk();
	}

	private IEnumerator actionAtk02()
	{
		skill = 0;
		yield return new WaitForSeconds(0.3f);
		audio.Play();
		GameObject projectile = Instantiate(weapon[0],spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(1.8f, 7, 0));	
		// A single projectile five times normal size.
		projectile.transform.localScale = new Vector3(5,5,5);
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*(slider.value*5f + getWind.wind*getWind.windNum));
		

		getWind.ranWind();
		
		player02 = GameObject.FindWithTag ("player02");
		player02.GetComponent<player2_atk>().atk();
	}

	private IEnumerator actionAtk03()
	{
		skill = 0;
		yield return new WaitForSeconds(0.3f);
		audio.Play();
		GameObject projectile = Instantiate(weapon[0],spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(1.8f, 7, 0));	
		projectile.transform.localScale = new Vector3(3,3,3);
		// weapon_atk spins by 8+ro degrees per frame, so this shot turns 58 degrees a frame.
		projectile.GetComponent<weapon_atk>().ro = 50;
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*(slider.value*5f + getWind.wind*getWind.windNum));
		

		getWind.ranWind();
		
		player02 = GameObject.FindWithTag ("player02");
		player02.GetComponent<player2_atk>().atk();

	}

}
