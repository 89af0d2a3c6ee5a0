/*
 * Shrinks the object from its original scale to zero over timeBeforeDestroy seconds, then
 * deactivates it. Re-enabling restores the original scale, so the object can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShrinkAndDestroy : MonoBehaviour
{
    [SerializeField] private float timeBeforeDestroy = 1.0f;

    float timer;
    float rate;

    private Vector3 originalScale;

    void Awake()
    {
        originalScale = transform.localScale;
    }

    private void OnEnable()
    {
        transform.localScale = originalScale;
    }

    public void StartShrinkAndDestroy()
    {
        StopAllCoroutines();
        StartCoroutine(DoShrinkAndDestroy());
    }

    private IEnumerator DoShrinkAndDestroy()
    {
        timer = 0.0f;
        // Rate is the inverse of the duration. For example, 0.5 s gives 2 per second, and the
        // timer reaches 1 after 0.5 s.
        rate = 1.0f / timeBeforeDestroy;
        while (timer < 1.0f)
        {
            timer += Time.deltaTime * rate;
            // Lerp clamps the timer, so the last frame ends at zero scale.
            transform.localScale = Vector3.Lerp(originalScale, Vector3.zero, timer);
            yield return null;
        }

        gameObject.SetActive(false);
    }
}
