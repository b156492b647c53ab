/*
 * Stand-in for the third-party script TrailRendererWith2DCollider: while enabled, it keeps one
 * object tagged "trial" with a 2D collider, holding the positions its own object has passed
 * through, so that the host can report the ball touching its trail. Nothing is drawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailRendererWith2DCollider : MonoBehaviour
{
	public List<Vector2> points = new List<Vector2>();
	GameObject trail;

	void OnEnable()
	{
		trail = new GameObject(name + " trail", typeof(Collider2D));
		trail.tag = "trial";
		points.Clear();
	}

	void OnDisable()
	{
		Destroy(trail);
	}

	void Update()
	{
		points.Add(transform.position);
	}
}
