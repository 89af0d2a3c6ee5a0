/*
 * Base for components that animate a value over time seconds through three hooks: SetLerpBegin,
 * SetLerp with the elapsed timer, and SetLerpEnd. OnLerp restarts a single coroutine that waits
 * out delay in real time. The coroutine then advances the timer in scaled or unscaled time,
 * running forward or backward by the sign of speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public abstract class LerpComponent : MonoBehaviour
{
    [SerializeField]
    private bool onEnable = true;

    [SerializeField]
    protected bool timeScale;

    [SerializeField]
    protected float delay;

    [SerializeField]
    protected float speed = 1f;

    [SerializeField]
    protected float time;

    public abstract void SetLerpBegin(float speed = 1f);

    public abstract void SetLerp(float timer);

    public abstract void SetLerpEnd(float speed = 1f);

    public void SetTime(float time)
    {
        this.time = time;
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }

    public void SetDirection(bool forward)
    {
        // Keeps the magnitude and only sets the sign, so 2 becomes -2 for backward.
        speed = forward ? Mathf.Abs(speed) : -Mathf.Abs(speed);
    }

    private void OnEnable()
    {
        if (onEnable)
            OnLerp();
    }

    public void OnLerp()
    {
        OnLerp(null);
    }

    public virtual void OnLerp(UnityAction onEnd = null, float speed = 1f)
    {
        StopAllCoroutines();
        // Effective speed is the stored speed times the argument; a stored 2 with -1 runs backward
        // twice as fast.
        StartCoroutine(DoLerp(onEnd, this.speed * speed));
    }

    public virtual void StopLerp()
    {
        StopAllCoroutines();
    }

    protected virtual IEnumerator DoLerp(UnityAction onEnd, float speed)
    {
        SetLerpBegin(speed);
        if (delay > 0)
        {
            yield return new WaitForSecondsRealtime(delay);
        }
        // Backward runs count down from time to 0, so SetLerp still receives values on the same 0
        // to time scale.
        float timer = speed > 0 ? 0f : time;
        while (speed > 0 ? timer < time : timer > 0f)
        {
            if (timeScale)
            {
                SetLerp(timer += Time.deltaTime * speed);
            }
            else
            {
                SetLerp(timer += Time.unscaledDeltaTime * speed);
            }
            yield return null;
        }
        // onEnd runs before SetLerpEnd snaps to the exact final state.
        onEnd?.Invoke();
        SetLerpEnd(speed);
    }
}
