/*
 * Drives the player ball's collisions and the end of a round. Hitting a Rubber-tagged rope
 * destroys it, spawns a colrope effect, rescales the ball's velocity by the rope's height and may
 * score. Hitting a Wall or trial object runs WaitWall, which hides the ball and after half a
 * second calls ScoreBoard to start Gameover. Gameover shows the win panel, saves a new best score
 * and finally freezes time. Scores and flags are statics shared with RopeCreate, LevelScript,
 * CritterScript and AestroidScript.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BallScript : MonoBehaviour
{
	public Text highScoreText;
	public Text winscore;
	public Text Whighscore;
	public Text wintext;
	public GameObject restart;
	public GameObject duck;
	public GameObject Opln;
	public GameObject winpanel;
	public GameObject colrope;
	public GameObject Wallco;


	public GameObject BackBtn;
	/// <summary>
	/// Static, so it is shared by every instance; Gameover sets it true.
	/// </summary>
	public static bool Instr = false;
	public GameObject aestroid;

	#region ball collison

	void Start ()
	{

		// Seeds the shared high score from PlayerPrefs, or 0 when nothing has been saved.
		RopeCreate.highScore=PlayerPrefs.GetFloat("HighScore", 0);
		highScoreText.text = RopeCreate.highScore.ToString ();
	}

	void Update ()
	{

	}
	
	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Rubber" && RopeCreate.isactive == false) {
			// Shrinks the shared rope length by the y of the rope's rect.
			RopeCreate.RubberLength -= col.gameObject.GetComponent<RectTransform> ().rect.y;
			RopeCreate.isactive = false;
			Destroy (col.gameObject);
			GameObject ropecol = Instantiate (colrope, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			// Places the effect just right of the ball, turned to match the rope.
			ropecol.transform.position = new Vector2 (transform.position.x + 0.08f, transform.position.y);
			ropecol.transform.rotation = col.transform.rotation;

			// The rope can still be read here because Unity destroys objects after the current
			// frame. Height is divided by 500: 100 gives 0.2, so speed grows by 1.25; 300 gives
			// 0.6 and leaves it unchanged. An exact 0.5 reaches the last branch.
			float y = col.gameObject.GetComponent<RectTransform> ().sizeDelta.y / 500;
			if (y <= 0.25f) {
				ballBody.velocity = ballBody.velocity * 1.25f;
				Debug.Log (ballBody.velocity);
			} else if (y > 0.25f && y < 0.5f) {
				ballBody.velocity = ballBody.velocity * 1.1111112f;
				Debug.Log (ballBody.velocity);
			} else if (y > 0.5f && y < 0.75f) {
				ballBody.velocity = ballBody.velocity * 1f;
				Debug.Log (ballBody.velocity);
			} else if (y >= 0.75f) {
				ballBody.velocity = ballBody.velocity * 0.9090909f;
				Debug.Log (ballBody.velocity);
			} else {
				ballBody.velocity = ballBody.velocity * 1f;
			}
			// Rope hits score only in the Juggle and Rogue levels.
			if (LevelScript.lnm == "Juggle" || LevelScript.lnm == "Rogue") {
				RopeCreate.score++;
			}
		} else if (col.gameObject.tag == "Rubber" && RopeCreate.isactive == true) {
			RopeCreate.isactive = false;
			Destroy (col.gameObject);
			GameObject ropecol = Instantiate (colrope, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			ropecol.transform.position = new Vector2 (transform.position.x + 0.08f, transform.position.y);
			ropecol.transform.rotation = col.transform.rotation;
			
			float y = col.gameObject.GetComponent<RectTransform> ().sizeDelta.y / 500;
			if (y <= 0.25f) {
				ballBody.velocity = ballBody.velocity * 1.25f;
			} else if (y > 0.25f && y < 0.5f) {
				ballBody.velocity = ballBody.velocity * 1.1111112f;
			} else if (y > 0.5f && y < 0.75f) {
				ballBody.velocity = ballBody.velocity * 1f;
			} else if (y >= 0.75f) {
				ballBody.velocity = ballBody.velocity * 0.9090909f;
			} else {
				ballBody.velocity = ballBody.velocity * 1f;
			}
			if (LevelScript.lnm == "Juggle" || LevelScript.lnm == "Rogue") {
				RopeCreate.score++;
			}
		} else if (col.gameObject.tag == "Wall" || col.gameObject.tag == "trial") {
			// Wall hits end the round through a delayed coroutine, so the impact effect plays
			// first.
			StartCoroutine (WaitWall (col.gameObject, this.gameObject));
		} else if (col.gameObject.tag == "Ball") {
			// Contact between two balls only spawns an Opln effect at the other ball.
			GameObject opcol1 = Instantiate (Opln, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			opcol1.transform.position = new Vector2 (col.transform.position.x, col.transform.position.y);
			
		}
	}

	public IEnumerator Gameover ()
	{
		Instr = true;
		RopeCreate.sc = true;
		winpanel.SetActive (true);
		// The completed text needs at least 10 points and LevelScript.IsWin.
		if (RopeCreate.score >= 10 && LevelScript.IsWin) {
			wintext.text = "Level Completed..!!";
		} else {
			wintext.text = "Well Played..!!";
		}


		// Filled before the update below, so the panel shows the previous best.
		Whighscore.text=RopeCreate.highScore.ToString ();

		if (RopeCreate.highScore < RopeCreate.score) {
			RopeCreate.highScore=RopeCreate.score;
			PlayerPrefs.SetFloat("HighScore",RopeCreate.highScore);
			highScoreText.text = RopeCreate.highScore.ToString ();
		}
		// Disabling the collider stops new collisions during the wait.
		this.GetComponent<CircleCollider2D> ().enabled = false;
		yield return new WaitForSeconds (3f);
		Camera.main.GetComponent<LevelScript>().CancleAllinvoks();

		if(CritterScript.IsOver){
			winpanel.GetComponent<Image>().color = Color.black;
		}

		BackBtn.GetComponent<Button> ().enabled = false;

		if (winpanel.activeSelf) {
			Debug.Log ("enter into game over scrren");
		}
		restart.SetActive (false);
		RopeCreate.isRestart = false;
		restart.transform.SetAsLastSibling ();
		HudCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
		// Must come last: with time frozen earlier, the WaitForSeconds above would never finish.
		Time.timeScale = 0;
	}

	public IEnumerator WaitWall (GameObject w, GameObject b)
	{
		GetComponent<AudioSource> ().clip = Resources.Load ("Shotgun_Blast-Pat_Lane-1914772763") as AudioClip;
		GetComponent<AudioSource> ().Play ();
		GetComponent<SpriteRenderer> ().enabled = false;
		this.GetComponent<ParticleSystem> ().enableEmission = false;
		// Spawns Wallco half a unit from the ball toward the wall that was hit, chosen by wall
		// name; other names spawn nothing.
		if (w.name == "UpWall") {
			GameObject opcol = Instantiate (Wallco, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			opcol.transform.position = new Vector2 (b.transform.position.x, b.transform.position.y + 0.5f);
		} else if (w.name == "DownWall") {
			GameObject opcol = Instantiate (Wallco, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			opcol.transform.position = new Vector2 (b.transform.position.x, b.transform.position.y - 0.5f);
		} else if (w.name == "LeftWall") {
			GameObject opcol = Instantiate (Wallco, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			opcol.transform.position = new Vector2 (b.transform.position.x - 0.5f, b.transform.position.y);
		} else if (w.name == "RightWall") {
			GameObject opcol = Instantiate (Wallco, new Vector2 (0f, 0f), Quaternion.identity) as GameObject;
			opcol.transform.position = new Vector2 (b.transform.position.x + 0.5f, b.transform.position.y);
		}
		yield return new WaitForSeconds (.5f);
		ScoreBoard ();
		Camera.main.GetComponent<LevelScript> ().CancleAllinvoks ();
		RopeCreate.isRestart = false;
		AestroidScript.aestrocol = false;
	}

	public void ScoreBoard ()
	{

		// Starts Gameover by its method name, so renaming Gameover breaks this without a compile
		// error.
		StartCoroutine ("Gameover");

	}

	public Rigidbody2D ballBody;
	public Canvas HudCanvas;

	#endregion
}
