/*
 * Each time the object is enabled, fades the image's alpha from 0 up to the alpha it had at Awake,
 * over easeInTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageAlphaEaseIn : MonoBehaviour
{
    [SerializeField] Image image;
    [SerializeField] float easeInTime = 1f;
    float alpha;
    Color color;
    void Awake()
    {
        // The authored alpha is captured once and is the target of every later fade.
        alpha = image.color.a;
    }

    IEnumerator EaseIn()
    {
        float timer = 0;
        // RGB is copied from the current colour so only alpha changes.
        color = image.color;
        while (timer < easeInTime)
        {
            color.a = Mathf.Lerp(0, alpha, timer / easeInTime);
            image.color = color;
            timer += Time.deltaTime;
            yield return null;
        }
        // Sets the exact target at the end, since the last frame inside the loop stays below it.
        // With easeInTime at 0 or less, the loop is skipped and alpha is set at once.
        color.a = alpha;
        image.color = color;
    }

    void OnEnable()
    {
        // Re-enabling restarts the fade from zero.
        StopAllCoroutines();
        StartCoroutine(EaseIn());
    }
}
