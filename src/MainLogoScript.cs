/*
 * Counts frames on the logo screen: at frame 130 it swaps the background sprite and saves "aa" =
 * 1, at frame 260 it loads SelectLevel (about 4.3 s at 60 fps), and Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainLogoScript : MonoBehaviour {
    public Sprite bg;
    public GameObject back;
    public int a;

	// Use this for initialization
	void Start () {
        a = 0;
	}
	
	// Update is called once per frame
	void Update () {
        a++;
        if (a == 130)
        {
            back.GetComponent<Image>().sprite=bg;
            PlayerPrefs.SetInt("aa", 1);
        }
        if (a == 260)
        {
            Application.LoadLevel("SelectLevel");
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.Quit();
        }

	}
}
