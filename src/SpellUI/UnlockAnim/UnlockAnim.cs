/*
 * Base for unlock animations driven by one coroutine: an optional tap prompt, a start delay,
 * BeginAnim, a minimum play time, a tap to finish, then the pre-end event, an end delay and the
 * end event. OnAnimBegin stops any running sequence before starting a new one. OnClose hides the
 * canvas and starts the animation set by SetQueuedAnim, clearing it so it runs once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public abstract class UnlockAnim : MonoBehaviour
{
	[SerializeField]
	protected bool onEnable;
	[SerializeField]
	FadeScript gesture;

	[SerializeField]
	protected Canvas canvas;

	[SerializeField]
	float animTime = 1.5f;
	[SerializeField]
	float animBeginDelay = .3f;
	[SerializeField]
	float animEndDelay = .3f;

	[SerializeField]
	protected UnityEvent onAnimBegin;
	[SerializeField]
	protected UnityEvent onAnimPreEnd;
	[SerializeField]
	protected UnityEvent onAnimEnd;

	UnlockAnim queuedAnim;

	protected abstract void BeginAnim();

	protected virtual void OnEnable()
	{
		if (onEnable)
		{
			OnAnimBegin();
		}
	}

	public void SetQueuedAnim(UnlockAnim queuedAnim)
	{
		this.queuedAnim = queuedAnim;
	}

	protected virtual void OnAnimPreEnd()
	{
		onAnimPreEnd.Invoke();
	}

	protected virtual IEnumerator RunAnim(bool beginDelay)
	{
		// Gesture Start
		if (beginDelay)
		{
			gesture.OnLerp();

			// GetMouseButtonDown is true only in the frame of the press, so this loop polls each
			// frame until a new tap arrives.
			while (Input.GetMouseButtonDown(0) == false)
			{
				yield return null;
			}
			gesture.OnLerp(false);
		}

		// Delay Before Start
		if (animBeginDelay > 0f)
		{
			yield return new WaitForSecondsRealtime(animBeginDelay);
		}

		BeginAnim();
		yield return new WaitForSecondsRealtime(animTime);

		while (Input.GetMouseButtonDown(0) == false)
		{
			yield return null;
		}
		OnAnimPreEnd();

		// Delay After End
		if (animEndDelay > 0f)
		{
			yield return new WaitForSecondsRealtime(animEndDelay);
		}

		onAnimEnd.Invoke();
		gesture.StopLerp();
	}

	void OnAnimBegin()
	{
		onAnimBegin.Invoke();
		canvas.enabled = true;

		gesture.SetFadeIn(true);
		gesture.SetLerpBegin(1f);
	}

	public void OnAnimBegin(bool beginDelay = true)
	{
		StopAllCoroutines();

		OnAnimBegin();
		StartCoroutine(RunAnim(beginDelay));
	}

	public virtual void OnClose()
	{
		canvas.enabled = false;

		if (queuedAnim != null)
		{
			queuedAnim.OnAnimBegin(true);
			queuedAnim = null;
		}
	}
}
