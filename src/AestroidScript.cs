/*
 * Handles an asteroid being hit by a collider tagged "Ball". The ball plays a blaster sound, a
 * replacement object is spawned at the asteroid's position, the asteroid is removed, and the
 * static score goes up by one. The spawned object's material is chosen from a1 to a5 by the
 * asteroid's tag.
 */
using UnityEngine;

public class AestroidScript : MonoBehaviour {

	public GameObject aestroid;
	public Material a1;
	public Material a2;
	public Material a3;
	public Material a4;
	public Material a5;

	/// <summary>
	/// A static flag set on every ball hit; this class never clears it.
	/// </summary>
	public static bool aestrocol = false;
	// Use this for initialization
	void Start () 
	{
	
	}
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void DestroyRock()
	{
		Destroy (gameObject);
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Ball")
		{
			col.gameObject.GetComponent<AudioSource>().clip = Resources.Load ("27568__suonho__memorymoon-space-blaster-plays") as AudioClip;
			col.gameObject.GetComponent<AudioSource>().Play ();
			aestrocol = true;
			GameObject aest = Instantiate (aestroid, new Vector2(1, 1), Quaternion.identity) as GameObject;
			aest.transform.position = gameObject.transform.position;
			// Destroy takes effect only at the end of the frame, so the tag checks below still
			// read this asteroid's tag.
			Destroy (gameObject);
			RopeCreate.score += 1;

			// Tags ae1 to ae5 select a1 to a5; any other tag leaves the spawned object's own
			// material.
			if(gameObject.tag == "ae1")
			{
				aest.GetComponent<Renderer>().material = a1;
			}
			else if(gameObject.tag == "ae2")
			{
				aest.GetComponent<Renderer>().material = a2;
			}
			else if(gameObject.tag == "ae3")
			{
				aest.GetComponent<Renderer>().material = a3;
			}
			else if(gameObject.tag == "ae4")
			{
				aest.GetComponent<Renderer>().material = a4;
			}
			else if(gameObject.tag == "ae5")
			{
				aest.GetComponent<Renderer>().material = a5;
			}
		}
	}
}
