/*
 * Drives the player side of a round of catching falling food. Start fits the background to the
 * camera aspect, works out the horizontal limits left1 and right1, fills prefebslist with 24
 * weighted food entries, spawns one at random and starts a five-second countdown. From the fifth
 * second of the level, Update adds to the static score a while isstartcount holds and, while
 * ismove holds, pulls the handle toward the pointer inside those limits. prefebs reads the list,
 * the limits and the handle, adds to a, and clears ismove and isstartcount at game over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class moveplayer : MonoBehaviour

{ 
	
	public GameObject bargar;
	public GameObject pizza;
	public GameObject background;
	public GameObject handle;
	public GameObject badfood;
	public GameObject gameover;
	public GameObject chilidog;
	public GameObject beanrattrio;
	public GameObject panckes;
	public GameObject taco;
	public GameObject BBQribs;
	public GameObject background1;
	public GameObject backgroundimage;
	public Text counttext;
	public GameObject animationplatfrom;
	public bool ismove;
	public bool isstartcount;
	public List<GameObject> prefebslist= new List<GameObject>();
	int i=1;
	float timebadfood = 15f;
	float positionbadfood=-2f;
	float positionbargar1=-2f;
	float postionpizza=-4f;
	float backgroundpositionz=1f;
	float lftBorder=-5f;
	float rightBorder=5f;
	Vector3 ab;
	public int prefebsindex;
	public static int point= 6;
	public static float sec;
	public static int a;
	public static string countstatr=string.Empty;
	float positionx;
	float screenwidth;
	Vector2 right = new Vector2();
	Vector2 left= new Vector2();
	public  float right1;
	public  float left1;
	public static float time1=3f ;
	public static float time2=5f;
	public static float timepizza=7f;
	public static float timespeed=250f;
	static float timebackground=3f;
	public static float instPosi=7f;
	RaycastHit hit=new RaycastHit();
	Ray ray=new Ray();
	bool backgroundans;
	public static bool stop;
	private AudioClip audioplay;

	private Animation anim;

  	float aspectratio;

string svalue;

	float coinTime;

	void Start()
	{
	
		isstartcount = true;

		aspectratio = Camera.main.aspect;

		// The "N" format gives two decimals with the current culture's separators, so 0.5625
		// becomes "0.56"; the svalue branches below match only where that separator is a dot.
		svalue = aspectratio.ToString("N");
		
		ismove = true;
		// The coroutine runs to its first one-second wait now and resumes later, so anim, assigned
		// at the end of Start, is already set when ready uses it at the fifth second.
		StartCoroutine(ready());
		

		Debug.Log(Camera.main.aspect + " aaaa" + svalue);
		// Exact aspect matches sit between the two-decimal svalue matches, and the first match
		// wins: an aspect of 0.6248625 formats as "0.62" but gets the 0.625 scale here, not the
		// 0.63 of the "0.62" branch.
		if (Camera.main.aspect == 0.750275f)
		{
			Debug.Log("rasio Camera.main.aspect :- 0.750275");

			background1.transform.localScale=new Vector3(0.77f, 1, 1);

			backgroundimage.transform.localScale=new Vector3(7.5f,10,2);

		}
		else if (Camera.main.aspect == 0.75028f)
		{


			Debug.Log("rasio Camera.main.aspect :- 0.75028");
		
			background1.transform.localScale=new Vector3(0.77f, 1, 1);


			backgroundimage.transform.localScale=new Vector3(7.5f,10,2);

		}
		else if (Camera.main.aspect == 1.5f)
		{
			Debug.Log("rasio Camera.main.aspect :- 1.5");
		
			background1.transform.localScale=new Vector3(1.52f, 1, 1);
		}
		else if (svalue == "0.60")
		{
			Debug.Log("rasio Camera.main.aspect :- 0.6");

			background1.transform.localScale = new Vector3(0.61f, 1, 1);

		}
		else if (Camera.main.aspect == 0.588f)
		{
			Debug.Log("rasio Camera.main.aspect :- 0.588");
		
			background1.transform.localScale=new Vector3(0.58f, 1, 1);

		}
		else if (Camera.main.aspect == 0.5863586f)
		{
			Debug.Log("rasio Camera.main.aspect :- 0.5863586");
		
			background1.transform.localScale=new Vector3(0.59f, 1, 1);

		}
		else if (Camera.main.aspect == 0.6248625f)
		{
			Debug.Log("rasio Camera.main.aspect :- 0.6248625");
		
			background1.transform.localScale=new Vector3(0.625f, 1, 1);

		}

		else if (svalue == "0.63")
		{
		
			background1.transform.localScale=new Vector3(0.665f, 1, 1);

		}
		else if (svalue == "0.62")
		{
		
			background1.transform.localScale=new Vector3(0.63f, 1, 1);

		}
		else if (svalue == "0.56")
		{
			Debug.Log("got ratio  0.56 got...");
			background1.transform.localScale = new Vector3(0.58f, 1, 1);
		}
		else if(svalue=="0.67")
		{
		
			background1.transform.localScale=new Vector3(0.68f,1,1);

		}
		else if(svalue=="0.75")
		{
		
			background1.transform.localScale=new Vector3(0.77f,1,1);

		}
		else if(svalue=="0.53")
		{

			background1.transform.localScale=new Vector3(0.55f,1,1);

		}
		else if(svalue=="0.80")
		{

			background1.transform.localScale=new Vector3(0.81f,1,1);

		}

		sec=0f;

		a=0;
        
		screenwidth = Screen.width;
		// Converts the bottom-right screen corner to world space; despite its name, left holds
		// that corner, and right is its mirror through the origin, which assumes the view is
		// centred on x = 0.
		left =  Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
		Debug.Log("left 1"+left);
		right = -left;
		Debug.Log ("left 1" + right);
		// Both limits move 1.4 units inward: with the corner at x = 3, left1 = 1.6 and right1 =
		// -1.6, so left1 is the upper x bound and right1 the lower.
		left1= left.x-1.4f;
		right1 = right.x+1.4f;

		stop = false;

		// Repeats weight the draw: bad food and bargar appear 4 times each, BBQribs and panckes
		// twice, and the rest 3 times, 24 in all; both Start and prefebs draw with Random.Range(0,
		// 24), so the list must stay at 24 entries.
		prefebslist.Add(badfood);
		prefebslist.Add(pizza);
		prefebslist.Add(bargar);
		prefebslist.Add(chilidog);
		prefebslist.Add(beanrattrio);
		prefebslist.Add(taco);
		prefebslist.Add(BBQribs);
		prefebslist.Add(panckes);

		prefebslist.Add(pizza);
		prefebslist.Add(bargar);
		prefebslist.Add(chilidog);
		prefebslist.Add(badfood);
		prefebslist.Add(beanrattrio);
		prefebslist.Add(taco);

		prefebslist.Add(BBQribs);
		prefebslist.Add(panckes);
		prefebslist.Add(pizza);
		prefebslist.Add(bargar);
		prefebslist.Add(chilidog);
		prefebslist.Add(beanrattrio);

		prefebslist.Add(taco);
		prefebslist.Add(badfood);
		prefebslist.Add(bargar);
		prefebslist.Add(badfood);

		prefebsindex=Random.Range(0, 24);
		Instantiate(prefebslist[prefebsindex]);

     anim=GameObject.Find("Chicken animation Correction_").GetComponent<Animation>();
   
	}
    
	void Update()
    {
		if(Time.timeSinceLevelLoad*1f>=5)
		{
           
         if(isstartcount)
         {
			coinTime += Time.deltaTime;

			if (coinTime > .1f)
			{

				coinTime = 0;

				a += 10;

				GameObject.Find("Text").GetComponent<Text>().text = a.ToString();

			}
						
			}

		if (ismove)
		{
			if (Input.GetMouseButton(0))
			{
					
					ab = Input.mousePosition;

					// Before conversion, y and z are screen-space inputs, with z as the distance
					// from the camera; only the converted x is kept, because y and z are forced
					// back to -3.5 and -2 afterwards.
					ab.y = -3.5f;

					ab.z = -2;

					ab = Camera.main.ScreenToWorldPoint(ab);

					ab.y = -3.5f;

					ab.z = -2;

					// Eases toward the pointer instead of snapping: at 60 fps the factor is about
					// 0.17, so the handle closes about a sixth of the gap each frame.
					handle.transform.position = Vector3.Lerp(handle.transform.position, ab, Time.deltaTime * 10);

				// The right half of the screen plays "left animation" and the left half plays
				// "right move ", whose trailing space must match the clip name; at exactly
				// mid-screen neither clip plays.
				if (Input.mousePosition.x > screenwidth / 2)
				{
					anim.Play("left animation");
				}
				if (Input.mousePosition.x < screenwidth / 2)
				{  
					anim.Play("right move ");
				}

			}
			                                               
			if (handle.transform.position.x <= right1)
			  {
				     
					  handle.transform.position = new Vector3(right1, -3.5f, -2f);
			  }
			  if (handle.transform.position.x >= left1)
			  {
					     handle.transform.position = new Vector3(left1, -3.5f, -2f);
			  }
			    
		}
		}
       
    }
    /// <summary>
    /// Toggles pause: timeScale 0 halts the deltaTime-driven motion here, but prefebs items move by
    /// fixed per-frame steps and freeze only through stop; the camera music and the "stop button"
    /// icon switch to match.
    /// </summary>
    public void pause1()
    {
      Debug.Log( stop);
		if (stop)
		{
			Time.timeScale = 1;
			stop = false;
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
			GameObject.Find("stop button").GetComponent<RawImage>().texture = Resources.Load("pause1") as Texture;
		}

		else
		{
			Time.timeScale = 0;
			stop = true;
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Pause();
			GameObject.Find("stop button").GetComponent<RawImage>().texture = Resources.Load("Play_1") as Texture;

		}

      		Debug.Log(Time.timeScale);
    }
	/// <summary>
	/// Shows 3, 2, 1 and Go one second apart, then hides the text and starts the jump and the
	/// platform Animator; WaitForSeconds uses scaled time, so pausing stretches the countdown.
	/// </summary>
	IEnumerator ready()
	{
		yield return new WaitForSeconds(1);
		counttext.text ="3";
		yield return new WaitForSeconds(1);
		counttext.text ="2";
		yield return new WaitForSeconds(1);
		counttext.text ="1";
		yield return new WaitForSeconds(1);
		counttext.text ="Go";
		yield return new WaitForSeconds(1);
		counttext.enabled=false;
		anim.PlayQueued("starting jump");
			animationplatfrom.GetComponent<Animator>().enabled=true;
	}

 
  }
