/*
 * Repeats a lerp-driven hint animation every gestureFrequency real-time seconds after an initial
 * delay, until it is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragGesture : MonoBehaviour
{
    [SerializeField]
    float gestureInitialDelay = 1;
    [SerializeField]
    float gestureFrequency = 2;
    [SerializeField]
    LerpComponent lerp;

    IEnumerator DoGesture()
    {
        yield return new WaitForSecondsRealtime(gestureInitialDelay);
        while (true)
        {
            lerp.OnLerp();
            yield return new WaitForSecondsRealtime(gestureFrequency);
        }
    }

    public void SetEnabled(bool enabled)
    {
        if (enabled)
            EnableGesture();
        else
            DisableGesture();
    }

    public void EnableGesture()
    {
        // Disabling first prevents a second loop from running alongside the old one.
        DisableGesture();
        StartCoroutine(DoGesture());
    }

    public void DisableGesture()
    {
        // Stops the gesture loop along with any other coroutine on this component.
        StopAllCoroutines();
        lerp.StopLerp();
        lerp.SetLerpBegin(1);
    }
}
