/*
 * Grows the object from zero to the scale it had at Awake over easeInTime seconds, and starts
 * again from zero each time it is enabled.
 */
using System.Collections;
using UnityEngine;

public class EaseInScale : MonoBehaviour
{
    private Vector3 original = Vector3.zero;
    public float easeInTime = 1.0f;

    private void Awake()
    {
        original = transform.localScale;
    }

    private IEnumerator EaseIn()
    {
        float timer = 0.0f;
        while (timer < easeInTime)
        {
            transform.localScale = Vector3.Lerp(Vector3.zero, original, timer / easeInTime);
            timer += Time.deltaTime;
            yield return null;
        }
        // Setting the final scale after the loop covers the last partial step and an easeInTime of
        // zero.
        transform.localScale = original;
    }

    private void OnEnable()
    {
        StopAllCoroutines();
        StartCoroutine(EaseIn());
    }
}
