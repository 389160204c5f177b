/*
 * Removes its own game object five seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class eff_del : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(del());
	}
	
	private IEnumerator del()
	{
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}
}
