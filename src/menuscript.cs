/*
 * Drives the game-over screen and its buttons. In GameOverscene it shows moveplayer.a and keeps
 * the stored hignscore at no less than that value. level loads chikendemo, and FbShare hands off
 * to the Interactive Console components.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuscript : MonoBehaviour
{

	public Text hignscore;
	public Text scoretext;
	private int highscore1;
	private int scoretext1;

	// Use this for initialization
	void Start ()
	{


		if (Application.loadedLevelName == "GameOverscene") {
						scoretext.text = moveplayer.a.ToString ();
						hignscore.text = PlayerPrefs.GetInt ("hignscore").ToString ();
					} 

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Application.loadedLevelName == "GameOverscene") {

			highscore1 = PlayerPrefs.GetInt ("hignscore");
			
			// Runs every frame, so the stored hignscore and its text follow moveplayer.a while it
			// changes.
			if (moveplayer.a >= highscore1) {
				PlayerPrefs.SetInt ("hignscore", moveplayer.a);
			}
			hignscore.text = PlayerPrefs.GetInt ("hignscore").ToString ();

		}
	}





	public void level ()
	{

		
		Application.LoadLevel ("chikendemo");
		


		
		
	}
	
	public void FbShare ()
	{
		// Does nothing when not logged in.
		if (FB.IsLoggedIn) {
			GameObject.Find ("Interactive Console").GetComponent <ConsoleBase> ().CallFBLoginForPublish ();
			StartCoroutine (GameObject.Find ("Interactive Console").GetComponent <InteractiveConsole> ().TakeScreenshot ());
			
		}
	}

}
