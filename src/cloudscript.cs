/*
 * From five seconds after level load, while moveplayer.stop is false, slides a cloud left and
 * recycles it by spawning could1 at the right and destroying itself.
 */
using UnityEngine;
public class Cloudscript : MonoBehaviour {

    public GameObject could1;

    public bool couldans;
    void Start () {

        couldans = true;

    }
	
	// Update is called once per frame
	void Update () {

        if (Time.timeSinceLevelLoad*1 >= 5)
        {
            if (moveplayer.stop != true)
            {
                // Fixed step per frame, so drift speed follows frame rate.
                transform.Translate(Vector3.left / 30);

                


                if (this.transform.position.x <= -4.69)
                {
                    Instantiate(could1, new Vector3(5f, Random.Range(-3.5f, 3.5f), 2), Quaternion.Euler(90, 0, 0));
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
