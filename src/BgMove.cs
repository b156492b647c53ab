/*
 * Scrolls the mesh texture sideways by 0.02 offset units per second; after 10 seconds the offset
 * is 0.21.
 */
using UnityEngine;

public class BgMove : MonoBehaviour
{
		private float timer;

		void Start ()
		{
				timer = 0.01f;
		}

		void Update ()
		{

				timer += Time.deltaTime * .02f;
				if (timer >= 0.01f) {
						GetComponent<MeshRenderer> ().material.mainTextureOffset = new Vector2 (timer, 0);
				}
		}
}
