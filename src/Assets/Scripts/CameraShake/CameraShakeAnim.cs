/*
 * Each time the object is enabled, waits shakeTime seconds of scaled time and then triggers the
 * inherited camera shake.
 */
using System.Collections;
using UnityEngine;

public class CameraShakeAnim : CameraShakeTrigger
{
    [SerializeField] private float shakeTime = 0.1f;

    private IEnumerator DoShake()
    {
        yield return new WaitForSeconds(shakeTime);
        Shake();
    }

    private void OnEnable()
    {
        StartCoroutine(DoShake());
    }
}
