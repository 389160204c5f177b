/*
 * Holds the wind strength and direction that the player's shots read. Its visuals turn MainRo
 * toward one of two yaw limits based on direction and spin PiRo at a rate set by strength.
 */
using UnityEngine;

public class wind_setRo : MonoBehaviour {
	public GameObject MainRo;
	public GameObject PiRo;
	
	public int wind;
	
	public int windNum;
	// Use this for initialization
	void Start () {
		// The int range gives 10 to 149. windNum is not set here, so it stays 0 until ranWind
		// first runs.
		wind = Random.Range(10,150);
		
	}
	
	public void ranWind()
	{
		// 0 to 5 is six of the ten values, so direction is +1 with a 60% chance and -1 otherwise.
		if(Random.Range(0,10) <= 5)
		{
		windNum = 1;
			}else{
		windNum = -1;
		}
		wind = Random.Range(10,150);
	}
	
	void Update () {
		
		// Turns MainRo one degree per frame until it passes 220 (for -1) or drops to 130 (for +1).
		// At windNum 0 it does not move.
		if(windNum == -1)
		{
			if(MainRo.transform.eulerAngles.y < 220){
			MainRo.transform.eulerAngles = new Vector3(0,MainRo.transform.eulerAngles.y + 1,0);}
		}
		if(windNum == 1)
		{
			if(MainRo.transform.eulerAngles.y > 130)
			{
				MainRo.transform.eulerAngles = new Vector3(0,MainRo.transform.eulerAngles.y - 1,0);
			}
		}
		// Spin speed is wind*10 degrees per second, so wind 50 gives 500 degrees per second.
		PiRo.transform.Rotate (Vector3.up * wind*10 * Time.deltaTime);
	}
}
