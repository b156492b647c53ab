/*
 * Lets the player draw elastic "rubber" ropes by dragging inside a screen margin, and launches the
 * ball when LevelScript raises lok. A press records the start point, dragging stretches and
 * rotates the rubber UI element and its collider toward the cursor, and a release keeps or
 * discards it. The class holds shared statics (score, isRestart for input, isReplay to skip the
 * intro, sc to begin counting) and the Restart, BackMain and NextLevel buttons. After sc is set,
 * the win score counts up toward score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RopeCreate : MonoBehaviour
{
	public static Vector2 pos1;
	public static Vector2 pos2;
	public static Vector2 v2;
	public Vector2 pos3;
	public Vector2 len;
	/// <summary>
	/// Remaining rope budget, starting at 1000 and shown on RubValue; a press is accepted only
	/// while it is above 0.
	/// </summary>
	public static float RubberLength = 0;
    public GameObject rubber;
	public GameObject canvas;
	public GameObject smokepuff;
    public GameObject dashline;
    public GameObject msg;
    public GameObject hand;
    public GameObject ball;
    public GameObject Mhud;
	public static float highScore;
	public static float score;
	GameObject rp;
    public Slider RubValue;
	public static bool isactive;
	public static bool isReplay;
    public static bool ae;
	public static bool sc;
    public Rigidbody2D ballBody;
    public Text score_text;
    public Text indecator;
    public Text highScoreText;
	public static bool isRestart;
	public float angle;
	public float z;
	public Text winscore;
	/// <summary>
	/// The number CountScore has counted up to so far.
	/// </summary>
	float a;

	void Start()
	{
        // Makes canvas units equal screen pixels, so the mouse offsets below place the rubber
        // under the cursor.
        canvas.GetComponent<CanvasScaler>().referenceResolution = new Vector2(Screen.width, Screen.height);
		RubberLength = 1000;
		score = 0;
		isRestart = true;
        a = 0;
        
	}

	public void Restart()
	{
        // Reloads the level scene; isReplay makes LevelScript skip the intro.
        GameObject b = Instantiate(smokepuff, new Vector2(1.23f, 1), Quaternion.identity) as GameObject;
        Application.LoadLevel("Level1_Quack");
        isReplay = true;
        
	}

    public IEnumerator WaitRestart()
    {
        GameObject smoke = Instantiate(smokepuff, new Vector2(1.23f, 1), Quaternion.identity) as GameObject; yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Level1_Quack");
        isReplay = true;

    }



	public void BackMain()
	{
		Debug.Log("back buton pressed");
		Application.LoadLevel("SelectLevel");
		isReplay = false;
	}

	public void NextLevel()
	{
        isReplay = false;
        // Order of levels: Aestroid Hit → Pinball → Juggle → Critters → Rogue → Brick → Aestroid
        // Hit; Line and any other name leave SetLevel as it is, so that level reloads.
        if (LevelScript.lnm == "Aestroid Hit")
        {
            Debug.Log("@@@@@3" + LevelScript.lnm);
            PlayerPrefs.SetString("SetLevel", "Pinball");
        }
        else if (LevelScript.lnm == "Pinball")
        {
            Debug.Log("@@@@@3" + LevelScript.lnm);
            PlayerPrefs.SetString("SetLevel", "Juggle");
        }
        else if (LevelScript.lnm == "Juggle")
        {
            Debug.Log("@@@@@3" + LevelScript.lnm);
            PlayerPrefs.SetString("SetLevel", "Critters");
        }
        else if (LevelScript.lnm == "Critters")
        {
            Debug.Log("@@@@@3" + LevelScript.lnm);
            PlayerPrefs.SetString("SetLevel", "Rogue");
        }
        else if (LevelScript.lnm == "Rogue")
        {
            Debug.Log("@@@@@3" + LevelScript.lnm);
            PlayerPrefs.SetString("SetLevel", "Brick");
        }
        else if (LevelScript.lnm == "Brick")
        {
            Debug.Log("@@@@@3" + LevelScript.lnm);
            PlayerPrefs.SetString("SetLevel", "Aestroid Hit");
        }
        Application.LoadLevel("Level1_Quack");
		// Moving to a level also resets the saved HighScore to 0.
		highScore = 0;
        PlayerPrefs.SetFloat("HighScore", highScore);
        highScoreText.text = highScore.ToString();
        ae = true;
	}
	void Update()
	{
		if (sc)
		{
			Counterr();
		}
        // Stops the count-up once it reaches score.
        if (a >= score)
        {
            CancelInvoke("CountScore");

        }
		// One-shot launch: the flag is cleared right after the push.
		if (LevelScript.lok)
		{
			ballBody.AddForce(transform.right * 120);
			LevelScript.lok = false;
		}
		if (isRestart)
		{
			// z grows by 0.03 each frame and is used as a per-frame angle, so the spin speeds up;
			// after 100 frames the ball turns 3 degrees a frame.
			z += 0.03f;
			ball.transform.Rotate(0, 0, z);
		}
		//........rubber series........
		if (isRestart)
		{
			if (Input.GetMouseButtonDown(0) && RubberLength > 0)
			{
                // Presses in the left 23%, right 2%, bottom 8% or top 5% are ignored; on a screen
                // 1000 px wide, x below 230 is ignored. The return skips the rest of Update for
                // that frame.
                if (Input.mousePosition.x < 0.23f * Screen.width || Input.mousePosition.x > 0.98f * Screen.width || Input.mousePosition.y < 0.08f * Screen.height || Input.mousePosition.y > 0.95f * Screen.height)
                    return;
                
                // Offset from the screen centre: on 1920x1080 a click at (960, 540) becomes (0,
                // 0).
                pos1 = new Vector2(Input.mousePosition.x - Screen.width / 2f, Input.mousePosition.y - Screen.height / 2f);
				rp = Instantiate(rubber, new Vector2(0, 0), Quaternion.identity) as GameObject;
                rp.transform.parent = Mhud.transform;
                rp.gameObject.transform.localPosition = new Vector3(pos1.x, pos1.y);
                rp.gameObject.transform.localScale = new Vector3(20f, 1, 1);
				pos2 = pos1;
				isactive = true;
                dashline.SetActive(false);
                msg.SetActive(false);
                hand.SetActive(false);
			}
			if (Input.GetMouseButton(0) && isactive)
			{
                if (Input.mousePosition.x < 0.23f * Screen.width || Input.mousePosition.x > 0.98f * Screen.width || Input.mousePosition.y < 0.08f * Screen.height || Input.mousePosition.y > 0.95f * Screen.height)
                    return;  
                
				pos2 = new Vector2(Input.mousePosition.x - Screen.width / 2f, Input.mousePosition.y - Screen.height / 2f);
				// A rope longer than the remaining budget is destroyed while it is being dragged.
				if (RubberLength <= rp.gameObject.GetComponent<RectTransform>().sizeDelta.y)
				{
					Destroy(rp);
					isactive = false;
				}
			}

			if (pos2 != pos1 && RubberLength > 0 && isactive)
			{
				// v2 points from the cursor back to the start; the element's up axis turns to
				// match it, so its local -y runs toward the cursor. The collider is moved half its
				// length along -y so it covers start to cursor.
				v2 = pos1 - pos2;

				rp.gameObject.transform.localPosition = new Vector3(pos1.x, pos1.y);
				rp.transform.rotation = Quaternion.FromToRotation(Vector2.up, v2);
				rp.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1, v2.magnitude);
                rp.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(1, v2.magnitude);
                rp.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, -v2.magnitude/2f);
			}

            if (Input.GetMouseButtonUp(0) && isactive)
			{
                Debug.Log("rope length......." + rp.gameObject.transform.GetComponent<RectTransform>().rect.height);
                // Ropes 20 units tall or less count as taps and are removed.
                if (rp.gameObject.transform.GetComponent<RectTransform>().rect.height <= 20)
                {
                    Debug.Log("rope length.......");

                    Destroy(rp);
                }
                       
				RubberLength += rp.gameObject.GetComponent<RectTransform>().rect.y;
                isactive = false;
			}
			score_text.text=score.ToString();
            RubValue.value = RubberLength;
		}
	}
	/// <summary>
	/// Clears sc so the count-up starts only once, then counts every 0.1 s; a score of 7 takes
	/// about 0.7 s.
	/// </summary>
	public void Counterr()
	{
		sc = false;
		InvokeRepeating("CountScore", 0f, 0.1f);
	}
    public void CountScore()
    {
     
        Debug.Log("gameover");
        a++;
        winscore.text = a.ToString();
        // When the count reaches score, the final score is shown.
        if (a >= score)
        {
            winscore.text = score.ToString();
        }
    }
}
