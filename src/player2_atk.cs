/*
 * Runs the opponent's turn. atk is called by player_atk after each player shot. It picks a random
 * attack that fires after about two seconds, and always ends by turning the player's attack button
 * back on. Shots aim at the same point with a random force and, unlike the player's, take no wind
 * into account.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]

public class player2_atk : MonoBehaviour {
	
	public GameObject[] weapon;
	public Transform spawnPosition;
	private Animator anim;
	private int skill;
	
	public GameObject wind;
	private wind_setRo getWind;
	private int falling;
	private int charging;
	private GameObject player;
	
	private AudioSource audio;
	
	void Start () {
		
		audio = GetComponent<AudioSource>();
		// The object tagged "wind" is looked up here and replaces any value set in the inspector;
		// it must exist before Start runs.
		wind = GameObject.FindWithTag("wind");
		
		getWind = wind.GetComponent<wind_setRo>();	
		
		anim = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void atk()
	{
		// Random.Range with ints excludes the upper bound, so this is 0 to 9: 1, 2 and 3 pick
		// special attacks and the other seven values fall back to the single shot, giving it a 7
		// in 10 chance.
		skill = Random.Range (0,10);
		
		if(skill == 0)
		{
			StartCoroutine(actionAtk00());
		}
		else if(skill == 1)
		{
			StartCoroutine(actionAtk01());
			
			
		}else if(skill == 2)
		{
			
			StartCoroutine(actionAtk02());
		}
		else if(skill == 3)
		{
			StartCoroutine(actionAtk03());
		}
		else
		{
			
			StartCoroutine(actionAtk00());
		}
	}
	
	private IEnumerator actionAtk00()
	{
		// This is the only attack that plays the attack animation and rolls new wind.
		yield return new WaitForSeconds(2f);
		anim.SetTrigger ("atk01");
		yield return new WaitForSeconds(0.1f);
		audio.Play();
		GameObject projectile = Instantiate(weapon[0],spawnPosition.position,Quaternion.identity) as GameObject;
		// LookAt turns the projectile toward the target point, so its forward axis becomes the
		// launch direction used for the force below.
		projectile.transform.LookAt(new Vector3(-1.8f, 7, 0));	
		// The int overload gives a force from 290 to 369.
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*Random.Range(290,370));
		getWind.ranWind();
		
		
		// Turning btnAtk back on hands the turn back to the player, whose atk had hidden it.
		player = GameObject.FindWithTag ("Player");
		player.GetComponent<player_atk>().btnAtk.active = true;
	}
	
	
	
	private IEnumerator actionAtk01()
	{
		skill = 0;
		yield return new WaitForSeconds(2.1f);
		audio.Play();
		
		// Three shots 0.1 s apart, offset vertically by 0, +0.2 and -0.2, each with its own random
		// force.
		GameObject projectile = Instantiate(weapon[0],new Vector3(0,0,0) + spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(-1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*Random.Range(290,370));
		
		yield return new WaitForSeconds(0.1f);
		audio.Play();
		projectile = Instantiate(weapon[0],new Vector3(0,0.2f,0) + spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(-1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*Random.Range(290,370));
		
		yield return new WaitForSeconds(0.1f);
		audio.Play();
		projectile = Instantiate(weapon[0],new Vector3(0,-0.2f,0) + spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.LookAt(new Vector3(-1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*Random.Range(290,370));
		
		player = GameObject.FindWithTag ("Player");
		player.GetComponent<player_atk>().btnAtk.active = true;
	}
	
	
	private IEnumerator actionAtk02()
	{
		skill = 0;
		yield return new WaitForSeconds(2f);
		audio.Play();
		GameObject projectile = Instantiate(weapon[0],spawnPosition.position,Quaternion.identity) as GameObject;
		// A single projectile five times normal size.
		projectile.transform.localScale = new Vector3(5,5,5);
		projectile.transform.LookAt(new Vector3(-1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*Random.Range(290,370));
		
		player = GameObject.FindWithTag ("Player");
		player.GetComponent<player_atk>().btnAtk.active = true;
	}
	
	private IEnumerator actionAtk03()
	{
		skill = 0;
		yield return new WaitForSeconds(2.3f);
		audio.Play();
		GameObject projectile = Instantiate(weapon[0],spawnPosition.position,Quaternion.identity) as GameObject;
		projectile.transform.localScale = new Vector3(3,3,3);
		// weapon2_atk spins by 8+ro degrees per frame, so this projectile turns 58 degrees a frame
		// instead of 8.
		projectile.GetComponent<weapon2_atk>().ro = 50;
		projectile.transform.LookAt(new Vector3(-1.8f, 7, 0));	
		projectile.GetComponent<Rigidbody>().AddForce(projectile.transform.forward*Random.Range(290,370));
		
		player = GameObject.FindWithTag ("Player");
		player.GetComponent<player_atk>().btnAtk.active = true;
	}
}
