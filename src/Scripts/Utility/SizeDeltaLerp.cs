/*
 * Animates a UI element's sizeDelta from start to target with a SmoothStep curve over lerpTime
 * seconds of unscaled time. It snaps to the end and then calls an optional callback. It runs on
 * enable, if that is set, or through OnLerp, which stops any animation already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SizeDeltaLerp : MonoBehaviour
{
    [SerializeField] private bool onEnable = true;
    [SerializeField] private Vector2 start;
    [SerializeField] private Vector2 target;
    [SerializeField] private float lerpTime = 1.0f;
    private RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void OnEnable()
    {
        if (onEnable == true)
            OnLerp(start, target, null);
    }

    public void OnLerp(Vector2 start, Vector2 target, UnityAction onEnd)
    {
        StopAllCoroutines();
        StartCoroutine(DoLerp(start, target, onEnd));
    }

    private IEnumerator DoLerp(Vector2 start, Vector2 end, UnityAction onEnd)
    {
        float timer = 0.0f;
        while(timer < lerpTime)
        {
            timer += Time.unscaledDeltaTime;
            // SmoothStep clamps the ratio, so a frame past lerpTime gives exactly the end size.
            rectTransform.sizeDelta = Vector2.Lerp(start, end, Mathf.SmoothStep(0.0f, 1.0f, timer / (lerpTime)));
            yield return null;
        }

        rectTransform.sizeDelta = end;

        if (onEnd != null)
            onEnd();
    }
}
