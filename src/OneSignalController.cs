/*
 * Starts a coroutine that waits 45 real-time seconds, ignoring timescale, then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OneSignalController : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(SlowStart());
    }

    IEnumerator SlowStart()
    {
        yield return new WaitForSecondsRealtime(45);
    }
}
