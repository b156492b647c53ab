/*
 * When a Ball-tagged object hits, scores a point and destroys this object. A brick0-tagged object
 * also leaves a rockcol effect where it was, and an object named Planet sets the static Rockover
 * flag.
 */
using UnityEngine;
using System.Collections;

public class BrickScript : MonoBehaviour
{
	public static bool Rockover=false;
	public GameObject PlnetParticle;
	public GameObject rockcol;
	void OnCollisionEnter2D(Collision2D col){
		if(this.gameObject.tag=="brick0"){
			Debug.Log("enter brick");
			if(col.gameObject.tag=="Ball"){
				RopeCreate.score++;
					GameObject opcol=Instantiate(rockcol,new Vector2(0f,0f),Quaternion.identity)as GameObject;
					opcol.transform.position=this.transform.position;
				Destroy(this.gameObject);
			}
		}else if(this.gameObject.name=="Planet"){
			Debug.Log("enter planet");
			if(col.gameObject.tag=="Ball"){
				RopeCreate.score++;
				Destroy(this.gameObject);	
				Debug.Log("Destroy game");
				Rockover=true;
			}
		}
	}
	/// <summary>
	/// Destroys PlnetParticle after a tenth of a second.
	/// </summary>
	public IEnumerator BrickWait(){
		yield return new WaitForSeconds(0.1f);
		Debug.Log("after wait");
		Destroy(PlnetParticle);
		
	}
}
