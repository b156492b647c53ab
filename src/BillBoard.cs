/*
 * Each frame copies the main camera's rotation, keeping the object square to the view.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
       

        transform.rotation = Camera.main.transform.rotation;
	}
}
