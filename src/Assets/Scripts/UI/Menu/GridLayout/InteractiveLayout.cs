/*
 * Lines up the active children of this object. Each child goes to padding plus spacing times its
 * index among the active children, either at once or eased with smoothstep.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractiveLayout : MonoBehaviour {
    [SerializeField]
    private Vector2 padding;
    [SerializeField]
    private Vector2 spacing;

    [SerializeField]
    private float sortTime = 1.0f;
    public float sortTimerScale = 1.0f;

    /// <summary>
    /// Eases from the start position to the target over sortTime seconds of unscaled time, so it
    /// still runs while the game is paused. A sortTimerScale of 2 halves the duration. SmoothStep
    /// clamps, so overshooting on the last frame lands exactly on the target.
    /// </summary>
    private IEnumerator SortPosition(RectTransform transform, Vector3 target) {
        Vector3 position = transform.anchoredPosition;
        float timer = 0.0f;
        while(timer < sortTime) {
            timer += Time.unscaledDeltaTime * sortTimerScale;
            transform.anchoredPosition = Vector3.Lerp(position, target, Mathf.SmoothStep(0.0f, 1.0f, timer / sortTime));
            yield return null;
        }
    }

    public void UpdateLayout() {
        int count = 0;
        // Stops any running slides so they cannot overwrite the positions set here.
        StopAllCoroutines();
        for(int i = 0; i < transform.childCount; i++) {
            if(transform.GetChild(i).gameObject.activeInHierarchy) {
                // With padding (10,-10) and spacing (0,-80), the third active child lands at
                // (10,-170). Inactive children are skipped and leave no gap.
                transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = padding + (spacing * count);
                count++;
            }
        }
    }

    public void SmoothUpdateLayout() {
        int count = 0;
        StopAllCoroutines();
        for(int i = 0; i < transform.childCount; i++) {
            if(transform.GetChild(i).gameObject.activeInHierarchy) {
                StartCoroutine(SortPosition(transform.GetChild(i).GetComponent<RectTransform>(), padding + (spacing * count)));
                count++;
            }
        }
    }
}
