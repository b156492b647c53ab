/*
 * Start runs as a coroutine: four seconds after starting, the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class destroyme : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {

		yield return new WaitForSeconds (4f);
		Destroy (gameObject);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
