/*
 * Plays the menu character's animations by queuing the idle, fart, happy and round clips whenever
 * none is playing, each cross-fading in after the clip before it.
 */
using UnityEngine;

public class MenuAnimation : MonoBehaviour {

	public string[] str;
	public Animation anim;
	bool ans;

	public string randomvalue;
	void Start () 
	{
		anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (anim.isPlaying) return;
		anim.CrossFadeQueued ("Idel animation");
		anim.CrossFadeQueued ("fart animation");
		anim.CrossFadeQueued ("happy animation");
		anim.CrossFadeQueued ("animation round");
	}
}
