/*
 * Sets a random starting rotation, with each Euler angle drawn between min and max; the defaults
 * turn the object only about y.
 */
using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour {
    public Vector3 min = new Vector3(0, 0, 0);
    public Vector3 max = new Vector3(0, 360, 0);

	void Start () {
        transform.eulerAngles = new Vector3(
            Random.Range(min.x, max.x),
            Random.Range(min.y, max.y),
            Random.Range(min.z, max.z)
            );
	}
}
