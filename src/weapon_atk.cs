/*
 * The player's projectile: the same spin and hit logic as weapon2_atk, aimed at the object tagged
 * "player02" and its player2_hp.
 */
using UnityEngine;

public class weapon_atk : MonoBehaviour {
	
	public GameObject effBomb;
	
	player2_hp scr_player2_hp;
	
	public int ro;
	
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
    {
		
   		// Other tags are ignored; on a hit the target's hp drops by 10 and its slider is synced.
   		if (other.tag == "player02")
		{	
			Instantiate(effBomb,transform.position,Quaternion.identity);
			scr_player2_hp = other.GetComponent<player2_hp>();
			scr_player2_hp.hp -= 10;
			scr_player2_hp.slider.value = scr_player2_hp.hp;
			Debug.Log(""+scr_player2_hp.hp);
			Destroy(gameObject);
		}
    }
	void Update () {
		// ro is 0 by default, giving 8 degrees per frame; the third skill sets it to 50.
		transform.Rotate (Vector3.up * (8+ro));
	}
}
