/*
 * A pinball target: when something tagged "Ball" hits it, it adds one to RopeCreate.score, spawns
 * the starc effect at its own position and destroys itself; LevelScript polls the static pinOver.
 */
using UnityEngine;

public class PinballScript : MonoBehaviour {
    public GameObject starc;
    public GameObject pinball;
    public static bool pinOver = false;
    float a;
    float b;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ball")
        {
          RopeCreate.score +=1;
            GameObject g = Instantiate(starc, new Vector2((float)1,(float)(1)), Quaternion.identity) as GameObject;
            a = transform.position.x;
            b = transform.position.y;
            g.transform.position = new Vector2(a, b);
            Destroy(gameObject);
        }
    }
}
