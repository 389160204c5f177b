/*
 * The opponent's projectile. It spins every frame, and when it enters a trigger tagged "Player" it
 * spawns a hit effect, takes 10 hp from player_hp, updates that slider, and destroys itself.
 */
using UnityEngine;

public class weapon2_atk : MonoBehaviour {

	public GameObject effBomb;
	
	player_hp scr_player_hp;
	
	public int ro;
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
    {
   		// Contacts with any other tag are ignored and the projectile stays alive. At 10 per hit,
   		// full health of 100 lasts ten hits.
   		if (other.tag == "Player")
		{
			Instantiate(effBomb,transform.position,Quaternion.identity);
			scr_player_hp = other.GetComponent<player_hp>();
			scr_player_hp.hp -= 10;
			scr_player_hp.slider.value = scr_player_hp.hp;
			Debug.Log(""+scr_player_hp.hp);
			Destroy(gameObject);
		}
    
    }
	// Update is called once per frame
	void Update () {
		// ro is 0 unless an attack sets it, giving 8 degrees per frame.
		transform.Rotate (Vector3.up * (8+ro));
	}
}
