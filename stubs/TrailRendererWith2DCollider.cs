/*
 * Stand-in for the third-party script TrailRendererWith2DCollider: while enabled, it keeps one
 * object tagged "trial" with a 2D collider, so that the host can report the ball touching its
 * trail. Nothing is drawn.
 */
using UnityEngine;

public class TrailRendererWith2DCollider : MonoBehaviour
{
	GameObject trail;

	void OnEnable()
	{
		trail = new GameObject(name + " trail", typeof(Collider2D));
		trail.tag = "trial";
	}

	void OnDisable()
	{
		Destroy(trail);
	}
}
