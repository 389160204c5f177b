using UnityEngine;

public class player_randomMat : MonoBehaviour {

	Material m_Material;
	public Material[] matBody;
	// Use this for initialization
	void Start () 
	{
		// Int range stops at 12, so matBody needs at least 13 entries.
		m_Material = matBody[Random.Range(0,13)];
		GetComponent<Renderer>().material = m_Material;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
