/*
 * Destroys its own game object once it has been enabled for 5 seconds, or as soon as the device
 * reports no internet reachability, checking at each frame end; disabling the object stops the
 * check.
 */
using System.Collections;
using UnityEngine;
public class NetworkRequestMask : MonoBehaviour
{
    private float startTime;
    private IEnumerator timeOut;
    void OnEnable()
    {
        timeOut = TimeOut();
        StartCoroutine(timeOut);
    }

    IEnumerator TimeOut()
    {
        startTime = Time.time;
        while (true)
        {
            if (Time.time - startTime >= 5) { break; }
            if (Application.internetReachability == NetworkReachability.NotReachable) { break; }
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
    }

    void OnDisable()
    {
        StopCoroutine(timeOut);
    }
}
