/*
 * Sends its inspector shake values to CameraShaker, and skips the request when the duration is not
 * positive.
 */
using UnityEngine;

public class CameraShakeTrigger : MonoBehaviour
{
    [SerializeField] private float shakeAmount = 1.0f;
    [SerializeField] private float shakeDuration = 1.0f;
    [SerializeField] private float shakeDecay = 1.0f;

    public void Shake()
    {
        if (shakeDuration > 0)
        {
            CameraShaker.Shake(shakeAmount, shakeDuration, shakeDecay);
        }
    }
}
