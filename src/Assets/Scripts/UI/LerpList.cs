/*
 * Runs a group of LerpComponents together. The list's own lerp just starts each active child with
 * the same speed factor, and the children animate on their own timers. Begin, step and end calls
 * are forwarded to every child. onEnd fires after this component's time divided by the absolute
 * speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BaseLerpList<T> : LerpComponent where T : LerpComponent
{
    [SerializeField]
    protected List<T> lerpList = new List<T>();

    public override void StopLerp()
    {
        foreach (var lerpComponent in lerpList)
        {
            lerpComponent.StopLerp();
        }
    }

    protected override IEnumerator DoLerp(UnityAction onEnd, float speed)
    {
        if (delay > 0f)
        {
            // Children are set to their begin state up front only when there is a delay, so they
            // don't show stale values while waiting.
            SetLerpBegin(speed);
            yield return new WaitForSecondsRealtime(delay);
        }
        foreach (var lerpComponent in lerpList)
        {
            // Inactive children are skipped because Unity can't start coroutines on inactive
            // objects.
            if (lerpComponent.gameObject.activeInHierarchy)
            {
                lerpComponent.OnLerp(null, speed);
            }
        }
        if (onEnd != null)
        {
            if (timeScale)
            {
                // Example: time 1 and speed -2 wait 0.5 s; the wait uses this list's time, not the
                // children's.
                yield return new WaitForSeconds(time / Mathf.Abs(speed));
            }
            else
            {
                yield return new WaitForSecondsRealtime(time / Mathf.Abs(speed));
            }
            onEnd();
        }
    }

    public override void SetLerpBegin(float speed)
    {
        foreach (var lerpComponent in lerpList)
            lerpComponent.SetLerpBegin(speed);
    }

    public override void SetLerp(float timer)
    {
        foreach (var lerpComponent in lerpList)
            lerpComponent.SetLerp(timer);
    }

    public override void SetLerpEnd(float speed)
    {
        foreach (var lerpComponent in lerpList)
            lerpComponent.SetLerpEnd(speed);
    }
}

public class LerpList : BaseLerpList<LerpComponent>
{
}

public class PositionLerpList : BaseLerpList<PositionScript>
{
}
