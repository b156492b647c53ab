/*
 * Moves the object each frame along a direction fixed at Start, at speed units per second,
 * optionally adding a gravity drift.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    private Vector3 dir;
    public Vector3 baseDir = Vector3.zero;
    public Vector3 axis = Vector3.forward;
    public float speed = 30f;
    public bool gravity;

    void Start()
    {
        // All three random components are positive, so the normalised vector is non-negative; axis
        // then masks it, e.g. forward keeps only a z between 0 and 1, and baseDir is added.
        dir = new Vector3(
            Random.Range(0f, 360f),
            Random.Range(0f, 360f),
            Random.Range(0f, 360f)).normalized;

        dir.Scale(axis);

        dir += baseDir;
    }

    void Update()
    {
        transform.Translate(dir * speed * Time.deltaTime);

        if (gravity)
            transform.Translate(Physics.gravity * Time.deltaTime);
    }
}
