/*
 * A button handler that saves this object's name as the chosen level, resets the saved high score
 * to zero and loads Level1_Quack.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputScale : MonoBehaviour
{
	public  Text highScoreText;
	public void Start(){
	}
	public void SetLevel(){
		PlayerPrefs.SetInt("IsOnce",1);
		PlayerPrefs.SetString("SetLevel",this.gameObject.name);
		RopeCreate.highScore=0;
		PlayerPrefs.SetFloat("HighScore",RopeCreate.highScore);
		highScoreText.text=RopeCreate.highScore.ToString();
		Application.LoadLevel("Level1_Quack");
		Debug.Log(PlayerPrefs.GetString("SetLevel"));
	}
	
}
