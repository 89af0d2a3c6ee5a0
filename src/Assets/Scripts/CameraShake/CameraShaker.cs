/*
 * Shakes the main camera by moving its local position to a random offset each frame while the
 * strength decays, then puts it back at the position recorded in Start. The static Shake methods
 * stop any running shake so the new one replaces it, and they do nothing when no instance exists.
 */
using System.Collections;
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    private static CameraShaker instance;

    private Vector3 position;
    private GameObject cameraGo;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        cameraGo = Camera.main.gameObject;
        position = cameraGo.transform.localPosition;
    }

    private IEnumerator DoShake(float shakeAmount, float shakeDuration, float shakeDecay)
    {
        float shakeTimer = 0.0f;
        // With decay 1 the strength reaches zero at the duration. Example: strength 1, duration
        // 0.5 and decay 2 give a reduction of 4 per second, so the shake stops after 0.25 seconds.
        float shakeReduce = shakeAmount / shakeDuration * shakeDecay;
        Vector3 cameraPosition = Vector3.zero;

        while (shakeTimer <= shakeDuration)
        {
            Vector2 offset = Random.insideUnitCircle * shakeAmount;
            // Offsets are set around the origin rather than added to the stored position, and only
            // the current z is kept.
            cameraPosition.Set(offset.x, offset.y, cameraGo.transform.localPosition.z);
            cameraGo.transform.localPosition = cameraPosition;

            shakeTimer += Time.deltaTime;
            shakeAmount -= shakeReduce * Time.deltaTime;

            if (shakeAmount <= 0.0f)
            {
                break;
            }

            yield return null;
        }
        cameraGo.transform.localPosition = position;

        yield return null;
    }

    public static void Shake(CameraShakeParameters param)
    {
        Shake(param.shakeAmount, param.shakeDuration, param.shakeDecay);
    }

    public static void Shake(float shakeAmount, float shakeDuration, float shakeDecay)
    {
        if (instance)
        {
            instance.StopAllCoroutines();
            instance.StartCoroutine(instance.DoShake(shakeAmount, shakeDuration, shakeDecay));
        }
    }
}
