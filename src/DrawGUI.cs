using UnityEngine;

public class DrawGUI : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI(){
		GUIStyle debugStyle = new GUIStyle();
		debugStyle.font = (Font)Resources.Load("ufonts.com_arial-black-bold",typeof(Font));
		debugStyle.fontSize = 25;
	}


}
