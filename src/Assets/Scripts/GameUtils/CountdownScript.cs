/*
 * Counts down from seconds to one, one number per real-time second, pulsing a lerp on each number,
 * then invokes onCountdownEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public class CountdownScript : MonoBehaviour
{
    [SerializeField]
    int seconds = 5;
    [SerializeField]
    TextMeshProUGUI countdownText;
    [SerializeField]
    LerpComponent countdownLerp;
    [SerializeField]
    UnityEvent onCountdownEnd;

    IEnumerator DoCountdown()
    {
        for (int i = seconds; i > 0; --i)
        {
            countdownText.text = i.ToString();
            countdownLerp.OnLerp();
            yield return new WaitForSecondsRealtime(1);
        }
        onCountdownEnd.Invoke();
    }

    public void OnCountdown()
    {
        // Restarting stops any running countdown, so two countdowns cannot overlap and fire the
        // end event twice.
        StopAllCoroutines();
        StartCoroutine(DoCountdown());
    }
}
