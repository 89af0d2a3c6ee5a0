/*
 * Invokes a Unity event after a real-time delay. Calling RunEvent again restarts the delay instead
 * of queuing a second invocation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DelayedUnityEvent : MonoBehaviour
{
    [SerializeField]
    float delay = 1;
    [SerializeField]
    UnityEvent unityEvent;

    IEnumerator DoRunEvent()
    {
        yield return new WaitForSecondsRealtime(delay);
        unityEvent.Invoke();
    }

    public void RunEvent()
    {
        StopAllCoroutines();
        StartCoroutine(DoRunEvent());
    }
}
