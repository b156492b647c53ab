/*
 * Shows a frame count in temptext; on frame ten, if PlayerPrefs aa is 1, loads SelectLevel and
 * sets aa to 2.
 */
using UnityEngine;
using UnityEngine.UI;
public class temp : MonoBehaviour {

	public Text temptext;
	private float a;
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		a+=1;
		Debug.Log("aaaa"+PlayerPrefs.GetInt("aa",0));
		temptext.text=a.ToString();
		if(a==10 && PlayerPrefs.GetInt("aa",0)==1)
		{
			Application.LoadLevel("SelectLevel");
			PlayerPrefs.SetInt("aa",2);
		}
	}
}
