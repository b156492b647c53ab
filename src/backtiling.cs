/*
 * Scrolls the background by raising its material's mainTextureOffset.y each frame, starting five
 * seconds after level load and only while moveplayer.stop is false. The step grows in tiers chosen
 * by Time.timeSinceLevelLoad times count, so the scroll speeds up as play goes on and freezes when
 * play stops.
 */
using UnityEngine;
public class backtiling : MonoBehaviour {

    
    public bool tilingstop;
    /// <summary>
    /// Multiplier on elapsed time when picking the speed tier; at 1, tiers map directly to seconds.
    /// </summary>
    private float count=1f;


    // Use this for initialization
    void Start () {

        tilingstop = true;
    }
	
	// Update is called once per frame
	void Update () {

        // Nothing moves in the first five seconds, so the first tier runs from five to just under
        // eleven seconds.
        if (Time.timeSinceLevelLoad * 1 >= 5)
        {

            if (moveplayer.stop != true)
            {



                // The step is per frame, so real scroll speed also depends on frame rate; at 60
                // fps, 0.005 gives 0.3 texture units a second.
                if (Time.timeSinceLevelLoad * count >= 0f && Time.timeSinceLevelLoad * count < 11f)
                {
                    // Renderer.material gives this renderer its own material instance, so the
                    // offset change stays on this object.
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.005f);
                }



                else if (Time.timeSinceLevelLoad * count >= 11f && Time.timeSinceLevelLoad * count < 21f)
                {
                    // Each later tier covers ten more seconds with a larger step, rising from
                    // 0.007 to 0.023.
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.007f);
                }
                else if (Time.timeSinceLevelLoad * count >= 21f && Time.timeSinceLevelLoad * count < 31f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.009f);
                }
                else if (Time.timeSinceLevelLoad * count >= 31f && Time.timeSinceLevelLoad * count < 41f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.011f);
                }
                else if (Time.timeSinceLevelLoad * count >= 41f && Time.timeSinceLevelLoad * count < 51f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.013f);
                }
                else if (Time.timeSinceLevelLoad * count >= 51 && Time.timeSinceLevelLoad * count < 61f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.016f);
                }
                else if (Time.timeSinceLevelLoad * count >= 61f && Time.timeSinceLevelLoad * count < 71f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.019f);
                }
                else if (Time.timeSinceLevelLoad * count >= 71f && Time.timeSinceLevelLoad * count < 81f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.021f);
                }
                else if (Time.timeSinceLevelLoad * count >= 81f && Time.timeSinceLevelLoad * count < 91f)
                {
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.023f);
                }


                else
                {


                    // From 91 seconds on, the step holds at its top value of 0.025.
                    this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, 0.025f);

                }

            }


            else
            {
                this.transform.GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f,  0f);
            }
        }

        
    }
}
