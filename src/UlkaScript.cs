/*
 * On any 2D collision, spawns a copy of aestro1 at this object's current position, then
 * deactivates ulka.
 */
using UnityEngine;

public class UlkaScript : MonoBehaviour {

	public GameObject ulka;
	public GameObject aestro1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnCollisionEnter2D(Collision2D col) {
		
		
		// Spawned at the origin first, then moved onto this object on the next line.
		GameObject aestro = Instantiate (aestro1, new Vector2(0,0), Quaternion.identity) as GameObject;
		
		aestro.transform.position = transform.position;

		ulka.SetActive (false);
		
	}

	
}
