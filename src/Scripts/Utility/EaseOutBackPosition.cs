/*
 * Moves a UI element's anchored position from start to end with a SmoothStep curve. Time is
 * unscaled, so pausing with timeScale does not stop it. It runs when enabled, if that is set, or
 * on request, and calls an optional callback at the end. Starting a new move stops any move
 * already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EaseOutBackPosition : MonoBehaviour
{
    [SerializeField] private bool onEnable = true;
    [SerializeField] private Vector3 start;
    [SerializeField] private Vector3 end;
    [SerializeField] private UnityAction onEnd;
    [SerializeField] private float speed = 1.0f;
    private RectTransform rectTransform;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    /// <summary>
    /// SmoothStep clamps the input, so the result stays between 0 and 1 even when the timer passes
    /// 1.
    /// </summary>
    private float Lerp(float t) { return Mathf.SmoothStep(0.0f, 1.0f, t); }

    private IEnumerator DoLerp(Vector3 start, Vector3 end, UnityAction onEnd)
    {
        float value = 0.0f;
        float timer = 0.0f;

        while(timer < 1.0f)
        {
            // Advances by speed per real second, so the move lasts 1/speed seconds. For example,
            // speed 2 gives 0.5 s.
            value = Lerp(timer += Time.unscaledDeltaTime * speed);
            rectTransform.anchoredPosition = Vector3.LerpUnclamped(start, end, value);
            yield return null;
        }

        // Snaps to the exact end point after the last frame.
        rectTransform.anchoredPosition = end;

        if(onEnd != null)
        {
            onEnd();
        }

        yield break;
    }

    public void OnLerp()
    {
        OnLerp(start, end, onEnd);
    }

    public void OnLerp(Vector3 start, Vector3 end, UnityAction onEnd = null)
    {
        StopAllCoroutines();
        StartCoroutine(DoLerp(start, end, onEnd));
    }

    private void OnEnable()
    {
        if (onEnable == true)
            OnLerp(start, end, onEnd);
    }
}
