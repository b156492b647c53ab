/*
 * Caches its own and all descendant transforms once, then reactivates them all whenever enabled.
 */
using UnityEngine;

public class ActiveSelf : MonoBehaviour
{
	Transform[] childs;
	void Awake()
	{
		childs = GetComponentsInChildren<Transform>(true);	
	}
	void OnEnable()
	{
		for (int i =0;i< childs.Length;i++)
		{
			childs[i].gameObject.SetActive(true);
		}
		print(childs.Length+"@@@@@@@");
		
	}
}
