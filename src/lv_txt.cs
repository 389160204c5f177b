using UnityEngine;
using UnityEngine.UI;

public class lv_txt : MonoBehaviour {
	
	public Text txtLv;
	
	void Start () {
		
		// Read once at scene start. An unset key shows LEVEL 0.
		txtLv.text = "LEVEL " + PlayerPrefs.GetInt ("lv") + "";
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
