/*
 * Runs one mini-game scene, picked by the "SetLevel" player preference. Start resets static flags
 * that other scripts share, then runs loadIn with that level's intro panel. After a two-second
 * intro, skipped on replay, loadIn spawns the level's objects and starts its repeating timers and
 * game-over polls. Each frame Update turns pause and play requests into Time.timeScale, spawns and
 * trims background stars and flashes, and watches flags set elsewhere. A finished level calls
 * BallScript.ScoreBoard and uses IsWin and other statics to pass its result on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelScript : MonoBehaviour
{

	//....for all.......
	public GameObject aestro;
	public GameObject wall;
	public GameObject pinball;
	public GameObject ball;
	public GameObject critter;
	public GameObject star1;
	public GameObject star2;
	public GameObject particlebolt;
	public GameObject galaxy;
	public GameObject rubber;
	public GameObject ulka;
	public GameObject rest;
	public GameObject Flash;
	public GameObject break1;
	public GameObject break2;
	public GameObject in_level1;
	public GameObject in_level2;
	public GameObject in_level3;
	public GameObject in_level4;
	public GameObject in_level5;
	public GameObject in_level6;
	public GameObject in_level7;
	public GameObject brick;
	public GameObject BParticle;
	public GameObject Main_bg1;
	public GameObject smoke1;
	public GameObject smoke2;
	public GameObject smoke3;
	public GameObject smoke4;
	public GameObject smoke5;
	public GameObject playbtn;
	public GameObject pausebtn;
	public GameObject msg;
	public GameObject dashline;
	public GameObject hand;
    public GameObject Mbg;
	public Sprite OtPlanet;
	/// <summary>
	/// Seconds counter: Timer counts it up, Bricktimer and Juggletimer count it down, and
	/// DuckGenerate reads it to decide whether to spawn asteroid waves.
	/// </summary>
	private int gameTime;
	/// <summary>
	/// Countdown of DuckGenerate ticks left before the next asteroid wave starts.
	/// </summary>
	private int i;
	/// <summary>
	/// Screen width (a) and height (b), read in Start and used for the pinball table's width scale.
	/// </summary>
	private float a;
	private float b;
	public Text timer;
	public Text levelName;
	/// <summary>
	/// Copy of the current level name; RopeCreate.NextLevel reads it to pick the next level.
	/// </summary>
	public static string lnm;
	/// <summary>
	/// Rolling buffers of spawned star1, star2 and Flash objects, capped at 10, 8 and 1 items; the
	/// oldest is destroyed first.
	/// </summary>
	private List<GameObject> clist = new List<GameObject>();
	private List<GameObject> clist1 = new List<GameObject>();
	private List<GameObject> clist2 = new List<GameObject>();
	public bool Pin;
	/// <summary>
	/// Set when the intro ends; RopeCreate.Update sees it, pushes the ball once and clears it.
	/// </summary>
	public static bool lok;
	public static bool Isrogue;
	public static bool Isbrick;
	public static bool IsWin;
	/// <summary>
	/// Pause (p) and play (pla) requests, set by GamePause and GamePlay and applied in Update.
	/// </summary>
	private bool p;
	private bool pla;
    public GameObject im;
	/// <summary>
	/// Minutes (m) and seconds (s) that Timer shows.
	/// </summary>
	public int m;
	public int s;
	public Image img;
	public Sprite bg1;
	public Sprite ae1;
	public Sprite ae2;
	public Sprite ae3;
	public Sprite ae4;
	public Sprite ae5;
	public static string Jug = null;
	public float speed;
	/// <summary>
	/// Position of the last asteroid spawn, which PauseAe checks against the next one.
	/// </summary>
	public float x;
	public float y;

	//....main process.....
	void Start()
	{
		p = false;
		pla = false;
		speed = -20f;
		lok = false;
		Isrogue = false;
		Isbrick = false;
		IsWin = false;
		levelName.text = PlayerPrefs.GetString("SetLevel");
		lnm = PlayerPrefs.GetString("SetLevel");
		// Resets timeScale so the scene does not start frozen if the previous scene was paused.
		Time.timeScale = 1;
		a = Screen.width;
		b = Screen.height;
		i = 0;
		CritterScript.IsOver = false;
		BrickScript.Rockover = false;
		PinballScript.pinOver = false;
		img = rubber.transform.GetComponent<Image>();
		img.color = Color.white;
		RopeCreate.isRestart = false;
		AestroidScript.aestrocol = false;
		// If the stored name matches none of these levels, no intro runs and lok stays false, so
		// the ball is never launched.
		if (PlayerPrefs.GetString("SetLevel") == "Aestroid Hit")
		{
			StartCoroutine(loadIn(in_level1, "Aestroid Hit"));
		}
		else if (PlayerPrefs.GetString("SetLevel") == "Pinball")
		{
			StartCoroutine(loadIn(in_level2, "Pinball"));
		}
        else if (PlayerPrefs.GetString("SetLevel") == "Juggle")
        {
            StartCoroutine(loadIn(in_level3, "Juggle"));
        }
		else if (PlayerPrefs.GetString("SetLevel") == "Critters")
		{
            Mbg.SetActive(false);
            StartCoroutine(loadIn(in_level4, "Critters"));
			// Critters spawns its board here, before the intro ends, and hides the space
			// decorations; a red rubber marks this level.
			im = Instantiate(critter, new Vector2(0f, 0f), Quaternion.identity) as GameObject;
            im.transform.localScale = new Vector3(1.08f, 1.23f, 1f);
			im.transform.localPosition = critter.transform.position;
			particlebolt.SetActive(false);
			galaxy.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(false);
			break1.SetActive(false);
			break2.SetActive(false);
			img.color = Color.red;
		}
		else if (PlayerPrefs.GetString("SetLevel") == "Rogue")
		{
			StartCoroutine(loadIn(in_level5, "Rogue"));
		}
		else if (PlayerPrefs.GetString("SetLevel") == "Brick")
		{
			StartCoroutine(loadIn(in_level6, "Brick"));
		}
		else if (PlayerPrefs.GetString("SetLevel") == "Line")
		{
			StartCoroutine(loadIn(in_level7, "Line"));
		}
	}


//load the intro page before start each game

	public IEnumerator loadIn(GameObject g, string str)
	{
		// On replay (RopeCreate.isReplay) the intro panel is skipped and the level starts at once.
		if (!RopeCreate.isReplay)
		{
			g.SetActive(true);
			yield return new WaitForSeconds(2f);
		}
		g.SetActive(false);
		// Turns on rope input and sets lok so RopeCreate launches the ball on its next frame.
		RopeCreate.isRestart = true;
		lok = true;
		if (str == "Aestroid Hit")
		{
			// The tutorial hint (dash line, hand, message) appears only when IsOnce is 1, and the
			// flag is then reset to 0.
			if (PlayerPrefs.GetInt("IsOnce", 0) == 1)
			{
				PlayerPrefs.SetInt("IsOnce", 0);
				dashline.SetActive(true);
				hand.SetActive(true);
				msg.SetActive(true);
			}
			gameTime = 1;
			// DuckGenerate runs every 0.2 s; since i is reset to 50, a new wave starts every 51
			// ticks, about 10.2 s, and each PauseAe wave takes 10 s.
			InvokeRepeating("DuckGenerate", 0f, 0.2f);
			InvokeRepeating("Timer", 0f, 1f);
		}
		else if (str == "Pinball")
		{
			Pin = true;
			im = Instantiate(pinball, new Vector2(0f, 0f), Quaternion.identity) as GameObject;
			// Narrows the table on screens less wide than 16:9, e.g. a 4:3 screen gives 1 - (1.77
			// - 1.333) / 2 ≈ 0.78, while 1920x1080 gives about 1.0.
			im.transform.localScale = new Vector3((1f - (1.77f - a / b) / 2f), 1f, 1f);
            InvokeRepeating("PinOver", 0f, 0.05f);
		}
        else if (str == "Juggle")
        {
            RopeCreate.isRestart = true;
           im = Instantiate(ball, new Vector2(6f, 3f), Quaternion.identity) as GameObject;
            // Pushes the new ball to the left, because the force is along -transform.right.
            im.GetComponent<Rigidbody2D>().AddForce(-transform.right * 100);
            im.GetComponent<SpriteRenderer>().sprite = OtPlanet;
            im.transform.localScale = new Vector2(0.33f, 0.33f);
            im.GetComponent<CircleCollider2D>().radius = 1.94f;
            // Juggle lasts 20 seconds and Juggletimer counts it down.
            gameTime = 20;
            InvokeRepeating("Juggletimer", 0f, 1f);
        }
		else if (str == "Critters")
		{ 
				InvokeRepeating("CritOver", 0f, 0.05f);
		}
		else if (str == "Rogue")
		{
			Isrogue = true;
			InvokeRepeating("Timer", 0f, 1f);
		}
		else if (str == "Brick")
		{
			// Brick lasts 60 seconds, counted down by Bricktimer, while BrickOver checks for a win
			// every 0.05 s.
			gameTime = 60;
			Isbrick = true;
			im = Instantiate(brick, new Vector2(0f, 0f), Quaternion.identity) as GameObject;
			im.transform.position = new Vector2(6.4f, 1f);
			BParticle.SetActive(true);
			InvokeRepeating("BrickOver", 0f, 0.05f);
			InvokeRepeating("Bricktimer", 0f, 1f);
		}
		else if (str == "Line")
		{
			// Line has no timer; it only turns on the ball's trail collider.
			ball.GetComponent<TrailRendererWith2DCollider>().enabled = true;
		}
	}


//when pause game
    
	public void GamePause()
	{
		Debug.Log("game pause called");
		pla = false;
		p = true;
		RopeCreate.isRestart = false;
	}	
	

//for play
	public void GamePlay()
	{
		Debug.Log("game play called");
		p = false;
		pla = true;
		RopeCreate.isRestart = true;
	}

	void Update()
	{
		//......when pause is pressed......
		if (p == true)
		{
			pausebtn.SetActive(false);
			playbtn.SetActive(true);
			Debug.Log("p is true");
			Time.timeScale = 0;
		}

		//........when play is pressed........
		if (pla == true)
		{
			playbtn.SetActive(false);
			pausebtn.SetActive(true);
			Time.timeScale = 1f;
		}
		// Asteroid spawning stops once RopeCreate raises sc.
		if (RopeCreate.sc)
		{
			CancelInvoke("DuckGenerate");
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			
			Application.Quit();
		}
		// When all four spring objects have lost their children, the score board is shown once and
		// Pin is cleared so it is not shown again.
		if (Pin)
		{
			int g = im.transform.FindChild("Spring_1").transform.childCount;
			int t = im.transform.FindChild("Spring_2").transform.childCount;
			int w = im.transform.FindChild("Spring_3").transform.childCount;
			int z = im.transform.FindChild("Spring_4").transform.childCount;
			if (g == 0 && t == 0 && w == 0 && z == 0)
			{
				ball.GetComponent<BallScript>().ScoreBoard();
				Pin = false;
			}
		}


        //......genrating starts........
        GameObject st = Instantiate(star1, new Vector2((float)UnityEngine.Random.Range(-7, 9), (float)UnityEngine.Random.Range(-2, 9)), Quaternion.identity) as GameObject;
		clist.Add(st);
		// A star2 is also queued every frame and appears 0.5 s later.
		StartCoroutine(waitGenerate(star2));

		if (clist.Count > 10)
		{
			Destroy(clist[0]);
			clist.Remove(clist[0]);
		}

		if (Isbrick == true)
		{
			// Spins the first object tagged "rock" at speed degrees per second, which is -20 by
			// default.
			GameObject.FindGameObjectWithTag("rock").transform.Rotate(0f, 0f, speed * Time.deltaTime);
        }


		// One Flash spawns per frame, and only the newest one is kept.
		GameObject st1 = Instantiate(Flash, new Vector2((float)UnityEngine.Random.Range(-5, 9), (float)UnityEngine.Random.Range(-3, 3)), Quaternion.identity) as GameObject;
		clist2.Add(st1);
		if (clist2.Count > 1)
		{
			Destroy(clist2[0]);
			clist2.Remove(clist2[0]);
		}

		// The IsInvoking check starts the shake only once per hit; Earthquak1 clears aestrocol a
		// second later, and then the else branch stops the shake.
		if (AestroidScript.aestrocol && !IsInvoking("Earthquak"))
		{
            Debug.Log("aestrocol" + AestroidScript.aestrocol);
			InvokeRepeating("Earthquak", 0f, 1.000f);

            StartCoroutine("Earthquak1");
		}
		else if (!AestroidScript.aestrocol)
		{
            Debug.Log("aesrrocol false");
			CancelInvoke("Earthquak");
		}

	}
    /// <summary>
    /// Switches the background between two scales each second; any x other than exactly 54.15 sends
    /// it back to the 54.15 state.
    /// </summary>
    public void Earthquak()
    {
        if (Main_bg1.transform.localScale.x == 54.15f)
        {
            Debug.Log("inside earthquack 54.15");
            Main_bg1.transform.localScale = new Vector2(55.15f, 53.4f);
        }
        else
        {
            Main_bg1.transform.localScale = new Vector2(54.15f, 52.4f);
        }
    }
    public IEnumerator Earthquak1()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("helo aestro false");
        AestroidScript.aestrocol = false;
    }
	//...........aestroid generation........
	void DuckGenerate()
	{
		// Starts a five-asteroid wave when the countdown reaches zero and time is still above
		// zero, then resets the countdown.
		if (i == 0 && gameTime > 0)
		{
			StartCoroutine("PauseAe"); //for game aestoid....
			i = 50;
		}
		else
		{
			i--;
		}
		// When gameTime is zero or below, spawning stops and the score board is shown.
		if (gameTime <= 0)
		{
			ball.GetComponent<BallScript>().ScoreBoard();
			CancelInvoke("DuckGenerate");

		}
	}


	void Timer() //Timer for aestroid and rouge
	{
		// Called once a second, so gameTime and s both count seconds.
		gameTime++;
		s++;
		if (Isrogue == true)
		{
			// Rogue ends at 60 s: with a score of 50 or more the score board is shown, otherwise
			// every invoke stops and the restart panel opens.
			if (gameTime == 60)
			{
				m = 1;
				s = 0;
				if (RopeCreate.score >= 50)
				{
					ball.GetComponent<BallScript>().ScoreBoard();
					CancleAllinvoks();
				}
				else
				{
					Camera.main.GetComponent<LevelScript>().CancleAllinvoks();
					RopeCreate.isRestart = false;
					rest.SetActive(true);
				}
			}
			if (s < 10)
			{

				timer.text = "0" + m.ToString() + " : " + "0" + s.ToString();
			}
			else
			{

				timer.text = "0" + m.ToString() + " : " + s.ToString();
			}

			// In Rogue's last ten seconds the timer turns red and its max font size flips between
			// 20 and 40 each second.
			if (gameTime > 50 && gameTime <= 60)
			{
				timer.color = Color.red;
				if (timer.GetComponent<Text>().resizeTextMaxSize == 20)
				{
					timer.GetComponent<Text>().resizeTextMaxSize = 40;
				}
				else if (timer.GetComponent<Text>().resizeTextMaxSize == 40)
				{
					timer.GetComponent<Text>().resizeTextMaxSize = 20;
				}
			}
		}
		// Minute rollover for the two-minute game. With gameTime starting at 1 and s at 0, after
		// 60 ticks gameTime is 61 and s is 60, which gives 01 : 00; after 120 ticks gameTime is
		// 121, which gives 02 : 00, and the game ends.
		if (gameTime >= 60 && gameTime < 120 && s >= 60)
		{
			m = 1;
			s = 0;
		}
		else if (gameTime >= 120 && s >= 60)
		{
			m = 2;
			s = 0;
			// Ten points or more at the two-minute mark counts as a win; in either case the score
			// board shows and all invokes stop.
			if (RopeCreate.score >= 10)
			{
				IsWin = true;
				ball.GetComponent<BallScript>().ScoreBoard();
				CancleAllinvoks();
			}
			else
			{
				IsWin = false;
				ball.GetComponent<BallScript>().ScoreBoard();
				CancleAllinvoks();
			}
		}
		if (gameTime >= 120)
		{
			timer.text = "02 : 00";
		}
		if (s < 10)
		{
			timer.text = "0" + m.ToString() + " : " + "0" + s.ToString();
		}
		else
		{
			timer.text = "0" + m.ToString() + " : " + s.ToString();
		}

		// The timer pulses red during the last ten seconds before 120.
		if (gameTime > 110 && gameTime <= 120)
		{
			timer.color = Color.red;
			if (timer.GetComponent<Text>().resizeTextMaxSize == 20)
			{
				timer.GetComponent<Text>().resizeTextMaxSize = 40;
			}
			else if (timer.GetComponent<Text>().resizeTextMaxSize == 40)
			{
				timer.GetComponent<Text>().resizeTextMaxSize = 20;
			}
		}
	}

//timer decrease for Brick
	void Bricktimer()
	{
		gameTime--;
		// The count is shown without zero padding, e.g. "00 : 5".
		timer.text = "00 : " + gameTime.ToString();
		if (gameTime <= 0)
		{
			timer.text = "00 : 00";
			timer.color = Color.red;
			// Running out of time is a loss; cancelling all invokes also stops BrickOver.
			Camera.main.GetComponent<LevelScript>().CancleAllinvoks();
			IsWin = false;
			ball.GetComponent<BallScript>().ScoreBoard();
		}
	}

//timer for decrease of juggle
    private void Juggletimer()
    {
        gameTime--;
        timer.text = "00 : " + gameTime.ToString();
        if (gameTime <= 0)
        {
            
            
            ball.GetComponent<BallScript>().ScoreBoard();
            // Stops only this countdown.
            CancelInvoke("Juggletimer");
    
        }

    }


	/// <summary>
	/// CancelInvoke with no arguments stops every Invoke on this component; running coroutines go
	/// on.
	/// </summary>
	public void CancleAllinvoks()
	{
		CancelInvoke();
	}

/// <summary>
/// The parameter hides the star2 field; the object waits 0.5 s, then spawns and keeps at most 8.
/// </summary>
public IEnumerator waitGenerate(GameObject star2)  //...genertation of stars
    {
        yield return new WaitForSeconds(0.5f);
		GameObject st1= Instantiate(star2, new Vector2((float)UnityEngine.Random.Range(-7, 9), (float)UnityEngine.Random.Range(-2, 9)), Quaternion.identity) as GameObject;
		clist1.Add(st1);
		     if (clist1.Count > 8)
		     {
		     	Destroy(clist1[0]);
		     	clist1.Remove(clist1[0]);
		     }
    }

	/// <summary>
	/// Spawns five asteroids 2 s apart; the loop index picks each one's smoke prefab, sprite and
	/// tag ae1 to ae5.
	/// </summary>
	public IEnumerator PauseAe()  //...genertation of aestroids
	{
		int j = 0;
		for (j = 0; j < 5; j++)
		{
			yield return new WaitForSeconds(2f);
			float a = UnityEngine.Random.Range(-3.6f, 7.4f);
			// Local a and b hide the screen-size fields; b is a whole number from -2 to 4.
			float b = UnityEngine.Random.Range(-2, 5);

			// When the new point shares an axis value with the previous spawn, a new point is
			// drawn once from integer ranges.
			if ((this.x == a && this.y == b) || (this.x + 0.2f == a + 0.2f || this.y + 0.2f == b + 0.2f || this.x - 0.2f == a - 0.2f || this.y - 0.2f == b - 0.2f))
			{
				Debug.Log(a + ":::::::::::" + b);
				Debug.Log("same position");

				a = UnityEngine.Random.Range(-4, 8);
                b = UnityEngine.Random.Range(-2, 5);

				Debug.Log(a + ":::::::::::" + b);
			}
			this.x = a;
			this.y = b;
			GameObject aeo = Instantiate(aestro, new Vector2(a, b), Quaternion.identity) as GameObject;  
            if (j == 0)
            {
                GameObject sp = Instantiate(smoke1, new Vector2(a, b), Quaternion.identity) as GameObject;
                aeo.GetComponent<SpriteRenderer>().sprite = ae1;
                aeo.tag = "ae1";
            }
            else if (j == 1)
            {
                GameObject sp = Instantiate(smoke2, new Vector2(a, b), Quaternion.identity) as GameObject;
                aeo.GetComponent<SpriteRenderer>().sprite = ae2;
                aeo.tag = "ae2";
            }
            else if (j == 2)
            {
 
                GameObject sp = Instantiate(smoke3, new Vector2(a, b), Quaternion.identity) as GameObject;
                aeo.GetComponent<SpriteRenderer>().sprite = ae3;
                aeo.tag = "ae3";
            }
            else if (j == 3)
            {
                GameObject sp = Instantiate(smoke4, new Vector2(a, b), Quaternion.identity) as GameObject;
                aeo.GetComponent<SpriteRenderer>().sprite = ae4;
                aeo.tag = "ae4";
            }
            else if (j == 4)
            {
                GameObject sp = Instantiate(smoke5, new Vector2(a, b), Quaternion.identity) as GameObject;
                aeo.GetComponent<SpriteRenderer>().sprite = ae5;
                aeo.tag = "ae5";

            }
			}
	}

//..........game over check..............

	private void CritOver()
	{
        if (CritterScript.IsOver)
        {
            Debug.Log("critter win scrreen");
            ball.GetComponent<BallScript>().ScoreBoard();
        }

	}
//..............pinball game over....
	private void PinOver()
	{
		if (PinballScript.pinOver)
		{
			IsWin = true;
			ball.GetComponent<BallScript>().ScoreBoard();
		}

	}
//..........brick win screen
	private void BrickOver()
	{
		if (BrickScript.Rockover == true)
		{
			IsWin = true;
			// Clears the brick particles before the win screen.
			BParticle.GetComponent<ParticleSystem>().Clear();
			ball.GetComponent<BallScript>().ScoreBoard();
		}
	}
}
