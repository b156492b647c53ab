/*
 * Destroys its rubber object when the mouse is released with a zero-height rect, or on call, with
 * DestroyItself also reducing RopeCreate.RubberLength.
 */
using UnityEngine;

public class RubberScript : MonoBehaviour
{

	
	void Update ()
	{
		if (Input.GetMouseButton (0) == false)
		{
			if (gameObject.GetComponent<RectTransform> ().rect.height == 0)
				Destroy (gameObject);
		}

	}

	public void DestroyItself()
	{
		
	RopeCreate.RubberLength -= gameObject.GetComponent<RectTransform> ().rect.y;
		
		Destroy (gameObject);
	
	}

	public void DestroyFromHit()
	{
		Destroy (gameObject);

	}
}
