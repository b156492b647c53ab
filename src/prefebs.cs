/*
 * Controls one falling food item. After the level's fifth second, and unless moveplayer.stop is
 * set, Update moves the item down by a per-frame step that grows with level time, drains the
 * shared "bar" fill and ends the round when that fill drops to 0.05. OnTriggerEnter spawns the
 * next random item when this one reaches "intiprefebs" and removes it at "ground". On touching the
 * chicken it either scores and refills the bar or, for bad food, costs fill and plays one of three
 * effect stages. Items share state through the statics soundplay and badfoodcount and through
 * moveplayer's static score and stop flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class prefebs : MonoBehaviour
{
	public Text text1;
	private static float gameTimer;
	public GameObject aniamtion;
	public GameObject fartpartical;
	private float tenplus;
	/// <summary>
	/// Counts good catches since the "ground" sound last played; any item's Update plays that sound
	/// and resets this count once it reaches 3.
	/// </summary>
	public static int soundplay;
	/// <summary>
	/// Holds step 0, 1 or 2 of the bad-food effect cycle; it is static and Start does not reset it,
	/// so it carries over between items and rounds.
	/// </summary>
	public static int badfoodcount;
	static float counter = 130f;
	private float temp = 15;
	float temp1 = 25;
	private AnimationClip animaiton1;
	private Animation anim;
	public bool isready;
	public float speeddivide = 15;
	public static float gameTimer1;
	private float increase;
	float count = 1;
	int money = 10;
	bool instart;
	bool isGameOver;

	void Start()
	{


		isGameOver = false;


		money = 10;
		anim = GameObject.Find("Chicken animation Correction_").GetComponent<Animation>();
		isready = true;
		increase = 10;
	}

	void Update()
	{
		// Checked before the stop test because game over sets stop and the lift must still run:
		// the Player rises 6 units per second until y reaches 9, and then the game-over scene
		// loads.
		if (isGameOver)
		{


			GameObject.FindWithTag("Player").transform.Translate(Vector3.up * Time.deltaTime * 6);

			if (GameObject.FindWithTag("Player").transform.position.y >= 9)
			{

				Application.LoadLevel("GameOverscene");
			}
		}

		// Freezes items while paused or after game over, since their motion below is per frame and
		// ignores timeScale.
		if (moveplayer.stop) return;

		if (Time.timeSinceLevelLoad * 1f >= 5)
		{
			if (GameObject.Find("hand"))
			{
				GameObject.Find("hand").SetActive(false);
			}

			moveplayer.stop = false;

			if (soundplay >= 3)
			{

				GameObject.Find("ground").GetComponent<AudioSource>().Play();
				soundplay = 0;

			}

			// sec takes the previous frame's timer, because gameTimer is refreshed only on the
			// next line: at level time 12.3 the timer becomes 7.3, and sec shows 7 on the
			// following frame.
			moveplayer.sec = Mathf.FloorToInt(gameTimer);

			gameTimer = Time.timeSinceLevelLoad - 5;

			// Every live item applies this drain, so it compounds with the number of items: one
			// item at 60 fps scales the fill by 1 - 0.00015 each frame, about 0.9% per second.
			GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 0, (Time.deltaTime * 0.009f));

			//0 - 11
			if (Time.timeSinceLevelLoad * count >= 0 && Time.timeSinceLevelLoad * count < 11f)
			{
				// Spawned items carry Euler(90, 0, 0), which turns local forward into world down,
				// so this moves the item down 1/24 unit per frame, 2.5 units per second at 60 fps;
				// the bands switch at 11, 21, 31, 41, 61 and 81 seconds.
				transform.Translate(Vector3.forward / 24);
			}
			//11-20
			else if (Time.timeSinceLevelLoad * count >= 11 && Time.timeSinceLevelLoad * count < 21f)
			{
				transform.Translate(Vector3.forward / 21);
			}
			//21-30
			else if (Time.timeSinceLevelLoad * count >= 21 && Time.timeSinceLevelLoad * count < 31f)
			{
				transform.Translate(Vector3.forward / 18);
			}
			//31-40
			else if (Time.timeSinceLevelLoad * count >= 31 && Time.timeSinceLevelLoad * count < 41f)
			{
				transform.Translate(Vector3.forward / 16);
			}
			//41-60
			else if (Time.timeSinceLevelLoad * count >= 41 && Time.timeSinceLevelLoad * count < 61f)
			{
				transform.Translate(Vector3.forward / 13);
			}
			//61-80
			else if (Time.timeSinceLevelLoad * count >= 61 && Time.timeSinceLevelLoad * count < 81f)
			{
				transform.Translate(Vector3.forward / 9);
			}
			else
			{
				// From second 81 on, the step stays at 1/6 unit per frame, four times the first
				// band.
				transform.Translate(Vector3.forward / 6);
			}

			if (transform.position.y <= -16)
			{
				Destroy(this.gameObject);
			}

			// Stops pointer movement and score ticks, shows gameover and disables the Player
			// collider so no later catch counts; stop then freezes every item, and this instance's
			// isGameOver drives the lift above.
			if (GameObject.Find("bar").GetComponent<Image>().fillAmount <= 0.05)
			{

				GameObject.Find("Main Camera").GetComponent<moveplayer>().ismove = false;

				GameObject.Find("Main Camera").GetComponent<moveplayer>().gameover.SetActive(true);

				money = 0;
				GameObject.Find("Main Camera").GetComponent<moveplayer>().isstartcount = false;
				isGameOver = true;
				GameObject.FindWithTag("Player").GetComponent<BoxCollider>().enabled = false;
				moveplayer.stop = true;

			}

		}

	}



	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.name == "intiprefebs")
		{

			// Every item, bad food included, spawns the next one on reaching "intiprefebs", which
			// keeps a single chain of items going; the new item starts at y 6 and z -2, at a
			// random x between the two limits.
			Vector3 pos = new Vector3(Random.Range(GameObject.Find("Main Camera").GetComponent<moveplayer>().left1, GameObject.Find("Main Camera").GetComponent<moveplayer>().right1), 6, -2);

			GameObject.Find("Main Camera").GetComponent<moveplayer>().prefebsindex = Random.Range(0, 24);

			GameObject go = Instantiate(GameObject.Find("Main Camera").GetComponent<moveplayer>().prefebslist[GameObject.Find("Main Camera").GetComponent<moveplayer>().prefebsindex], pos, Quaternion.Euler(90, 0, 0)) as GameObject;
			go.transform.localPosition = pos;

		}

		if (col.gameObject.name == "ground")
		{

			Destroy(this.gameObject);

			GameObject.Find("Text").GetComponent<Text>().text = moveplayer.a.ToString();
		}

		if (col.gameObject.name == "Chicken animation Correction_")
		{

			if (transform.name == "bad food(Clone)")
			{
				// Each bad food costs 0.2 of the bar, with fillAmount held within 0 to 1; a fill
				// of 0.24 drops to 0.04, under the 0.05 game-over level that the next item's
				// Update checks.
				GameObject.Find("bar").GetComponent<Image>().fillAmount = GameObject.Find("bar").GetComponent<Image>().fillAmount - .2f;
				// Steps through a three-step cycle: count 0 plays "fart-4", counts 1 and 2 play
				// "Long fart WAV", and step 2 resets the count to 0; every step spawns particles
				// at the handle.
				if (badfoodcount == 0)
				{
					Instantiate(fartpartical, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);

					anim.Play("fart animation");
					AudioSource audio = GameObject.Find("Chicken animation Correction_").GetComponent<AudioSource>();
					audio.rolloffMode = AudioRolloffMode.Logarithmic;
					AudioClip audioClip = Resources.Load("fart-4") as AudioClip;
					audio.clip = audioClip;
					audio.Play();
					badfoodcount += 1;
				}
				else if (badfoodcount == 1)
				{
					Instantiate(fartpartical, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
					AudioSource audio = GameObject.Find("Chicken animation Correction_").GetComponent<AudioSource>();
					audio.rolloffMode = AudioRolloffMode.Logarithmic;
					AudioClip audioClip = Resources.Load("Long fart WAV") as AudioClip;
					audio.clip = audioClip;
					audio.Play();
					badfoodcount += 1;
					anim.Play("fart animation");
				}
				else if (badfoodcount == 2)
				{
					Instantiate(fartpartical, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
					AudioSource audio = GameObject.Find("Chicken animation Correction_").GetComponent<AudioSource>();
					audio.rolloffMode = AudioRolloffMode.Logarithmic;
					AudioClip audioClip = Resources.Load("Long fart WAV") as AudioClip;
					audio.clip = audioClip;
					audio.Play();
					anim.Play("fart animation");
					badfoodcount = 0;
				}
			}
			// Names carry the "(Clone)" suffix that Instantiate adds; good food scores 10, 20, 30
			// or 50 points, and BBQ Ribs gives the most.
			if (transform.name == "chili dog(Clone)")
			{
				soundplay += 1;
				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
				// Moves the fill a deltaTime fraction toward 1 once per catch: at 60 fps a fill of
				// 0.5 becomes about 0.508, far less than the 0.2 that a bad food takes.
				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));
				moveplayer.a = moveplayer.a + 10;
				anim.Play("animation round");

			}
			if (transform.name == "bean rattrio(Clone)")
			{
				soundplay += 1;
				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);

				moveplayer.a = moveplayer.a + 20;
				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));
				anim.Play("animation round");
			}
			if (transform.name == "taco(Clone)")
			{
				soundplay += 1;

				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
				moveplayer.a = moveplayer.a + 30;

				anim.Play("animation round");

				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));

			}
			if (transform.name == "pancakes(Clone)")
			{
				soundplay += 1;
				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
				moveplayer.a = moveplayer.a + 30;
				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));
				anim.Play("animation round");

			}
			if (transform.name == "BBQ Ribs(Clone)")
			{
				soundplay += 1;

				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
				moveplayer.a = moveplayer.a + 50;

				anim.Play("animation round");
				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));

			}
			if (transform.name == "bargar(Clone)")
			{
				soundplay += 1;
				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
				moveplayer.a = moveplayer.a + 10;

				anim.Play("animation round");
				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));

			}
			if (transform.name == "pizza(Clone)")
			{
				soundplay += 1;
				Instantiate(aniamtion, GameObject.Find("Main Camera").GetComponent<moveplayer>().handle.transform.position, Quaternion.identity);
				moveplayer.a = moveplayer.a + 20;
				anim.Play("animation round");

				GameObject.Find("bar").GetComponent<Image>().fillAmount = Mathf.Lerp(GameObject.Find("bar").GetComponent<Image>().fillAmount, 1, (Time.deltaTime * 1f));

			}
			Destroy(this.gameObject);

			GameObject.Find("Text").GetComponent<Text>().text = moveplayer.a.ToString();


		}

	}

}
