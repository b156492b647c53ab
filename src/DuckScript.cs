/*
 * Adds a point and removes this object when a Ball-tagged collider enters its trigger.
 */
using UnityEngine;
public class DuckScript : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Ball") {
			DestroyDuck();
			RopeCreate.score++;
		}
	}
	public void DestroySelf()
	{
		Destroy(this.gameObject);
	}
	public void DestroyDuck(){
			Destroy (this.gameObject);
	}
	
	
	
}
