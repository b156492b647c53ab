/*
 * Handles hits on six obstacles named Aestro1 to Aestro6, each paired under critter with a sibling
 * whose name doubles its digit. A ball hit scores a point and runs WaitExit, which swaps the
 * obstacle for its pair for eight seconds and then swaps back. After each hit the code checks
 * whether all six pairs are showing at once. If they are, it sets the static IsOver, which
 * BallScript.Gameover reads to turn the win panel black.
 */
using UnityEngine;
using System.Collections;

public class CritterScript : MonoBehaviour
{
	public GameObject critter;
	public static bool IsOver=false;
	public GameObject ColPrefab ;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		
		if (col.gameObject.tag == "Ball") {
			if (this.gameObject.name == "Aestro1") {
				RopeCreate.score++;
				StartCoroutine (WaitExit ("Aestro1","Aestro11"));
				Debug.Log("1111111111");
				
			} else if (this.gameObject.name == "Aestro2") {
				RopeCreate.score++;
				StartCoroutine (WaitExit ("Aestro2","Aestro22"));
				Debug.Log("22222222222");
			} else if (this.gameObject.name == "Aestro3") {
				RopeCreate.score++;
				StartCoroutine (WaitExit ("Aestro3","Aestro33"));
				Debug.Log("333333333333");
			} else if (this.gameObject.name == "Aestro4") {
				RopeCreate.score++;
				StartCoroutine (WaitExit ("Aestro4","Aestro44"));
				Debug.Log("444444444444");
			} else if (this.gameObject.name == "Aestro5") {
				RopeCreate.score++;
				StartCoroutine (WaitExit ("Aestro5","Aestro55"));
				Debug.Log("55555555");
			} else if (this.gameObject.name == "Aestro6") {
				RopeCreate.score++;
				StartCoroutine (WaitExit ("Aestro6","Aestro66"));
				Debug.Log("6666666");
			}
			// WaitExit runs synchronously up to its first yield, so the pair for the obstacle just
			// hit is already visible when this check runs. All six show together only if every
			// obstacle is hit within eight seconds of the earlier hits.
			if (critter.transform.FindChild ("Aestro11").gameObject.GetComponent<SpriteRenderer> ().enabled == true
			    && critter.transform.FindChild ("Aestro22").gameObject.GetComponent<SpriteRenderer> ().enabled == true
			    && critter.transform.FindChild ("Aestro33").gameObject.GetComponent<SpriteRenderer> ().enabled == true
			    && critter.transform.FindChild ("Aestro44").gameObject.GetComponent<SpriteRenderer> ().enabled == true
			    && critter.transform.FindChild ("Aestro55").gameObject.GetComponent<SpriteRenderer> ().enabled == true
			    && critter.transform.FindChild ("Aestro66").gameObject.GetComponent<SpriteRenderer> ().enabled == true) {
				Debug.Log ("Game over");
				IsOver = true;
			}
		}
		
	}
	public IEnumerator WaitExit(string G1,string G2){
		if(this.gameObject.name=="Aestro1" || this.gameObject.name=="Aestro2" || this.gameObject.name=="Aestro3" || this.gameObject.name=="Aestro4" || this.gameObject.name=="Aestro5" || this.gameObject.name=="Aestro6"){
			Debug.Log("prisavo:::::::::"+this.gameObject.name);
		}
		// The effect spawns one unit above this object only while the G1 sprite is still enabled.
		if (critter.transform.FindChild (G1).gameObject.GetComponent<SpriteRenderer> ().enabled==true) {
			GameObject opcol = Instantiate (ColPrefab, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			opcol.transform.position = new Vector2 (this.gameObject.transform.position.x, this.gameObject.transform.position.y+1f);
		}

		critter.transform.FindChild (G1).gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		critter.transform.FindChild (G1).gameObject.GetComponent<CircleCollider2D>().enabled=false;
		critter.transform.FindChild (G2).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		Debug.Log("rrrrrrrr.......");
		// The swap lasts eight seconds of scaled time and pauses while timeScale is zero.
		yield return new WaitForSeconds(8f);
		Debug.Log("waitttttt.......");
		critter.transform.FindChild (G2).gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		critter.transform.FindChild (G1).gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		critter.transform.FindChild (G1).gameObject.GetComponent<CircleCollider2D>().enabled=true;
	}
}
