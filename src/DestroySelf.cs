/*
 * Deactivates its object, rather than destroying it, once time gathered since the last reset
 * exceeds timeout; SetTimeOut and ResetTime adjust these.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    float time;
    public float timeout = .5f;

    void Update()
    {

        time += Time.deltaTime;
        if (time > timeout)
        {

            time = 0;
           gameObject.SetActive(false);
           
        }
    }

    public void SetTimeOut(float t)
    {
        timeout = t;
    }

    public void ResetTime()
    {

        time = 0;
    }
}
