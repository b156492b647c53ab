/*
 * Mirrors the left-drifting cloud: from five seconds after load, while moveplayer.stop is false,
 * it slides right and, past x 8.29, respawns could2 at x -11.79 and destroys itself.
 */
using UnityEngine;
public class colud2 : MonoBehaviour {

    public GameObject could2;

    public bool couldans2;
    void Start () {

        couldans2 = true;

    }
	
	// Update is called once per frame
	void Update () {

        if (Time.timeSinceLevelLoad*1 >= 5)
        {
            if (moveplayer.stop != true)
            {
                // Moves a fixed 1/30 unit per frame, so speed follows frame rate.
                transform.Translate(Vector3.right / 30);


               
                if (this.transform.position.x >= 8.29 )
                {
                    // The new cloud gets a random y from -3.5 to 3.5 at depth 2.
                    Instantiate(could2, new Vector3(-11.79f, Random.Range(-3.5f, 3.5f), 2), Quaternion.Euler(90, 0, 0));
                    Destroy(gameObject);
                }
                 
            }
            else
            {
                this.transform.Translate (new Vector3 (0, 0, 0));
            }
        }
    }

}
