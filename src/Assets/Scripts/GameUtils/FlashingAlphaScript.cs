/*
 * Pulses a canvas group's alpha with a sine wave mapped to 0 to 1 and raised to exponent.
 */
using UnityEngine;

public class FlashingAlphaScript : MonoBehaviour
{
    [SerializeField]
    CanvasGroup canvasGroup;
    [SerializeField]
    float speed = 1;
    [SerializeField]
    float exponent = 1;

    private void Update()
    {
        canvasGroup.alpha = Mathf.Pow(Mathf.Sin(speed * Time.timeSinceLevelLoad) * 0.5f + 0.5f, exponent);
    }
}
