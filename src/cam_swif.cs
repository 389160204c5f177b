/*
 * Moves the attached object, such as a camera, through four fixed positions and angles, one step
 * per button press, looping back to the first.
 */
using UnityEngine;

public class cam_swif : MonoBehaviour {
	
	private int numCam;
	void Start () {
	
	}
	
	public void btnSwif()
	{
		// The counter starts at 0 and is increased before the checks, so presses give poses 1, 2,
		// 3, then 0 (3 resets to -1), 1, and so on.
		numCam ++;
		if(numCam == 0)
		{
			gameObject.transform.position = new Vector3(-0.82f,1.955f,-2.699f);
			gameObject.transform.eulerAngles = new Vector3(20f,14.58f,0f);
		}
		if(numCam == 1)
		{
			gameObject.transform.position = new Vector3(-3.104f,1.84f,-1.096f);
			gameObject.transform.eulerAngles = new Vector3(20f,54.8f,0f);
		}
		if(numCam == 2)
		{
			gameObject.transform.position = new Vector3(-4.241f,2.955f,0f);
			gameObject.transform.eulerAngles = new Vector3(30f,90f,0f);
		}
		if(numCam == 3)
		{
			gameObject.transform.position = new Vector3(2.12f,2.12f,-3.61f);
			gameObject.transform.eulerAngles = new Vector3(20f,-20f,0f);
			numCam = -1;
		}
	}
	
}
