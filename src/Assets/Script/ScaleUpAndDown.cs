/*
 * Pulses the object's scale uniformly between its starting x scale and targetedScale, changing by
 * scalingSpeed units per second.
 */
using UnityEngine;

public class ScaleUpAndDown : MonoBehaviour
{ 
    [SerializeField] private float targetedScale = 0.163f;
    [SerializeField] private float scalingSpeed = 1f;
    private float originalScale;
    private bool scalingUp = true;

    private int dir = 1;

    void Start()
    {
        originalScale = transform.localScale.x;
    }

    void Update()
    {
        if (scalingUp == true) {
            dir = 1;
            // The direction flips only after the x scale reaches a bound, so it can overshoot by
            // up to one frame's step before turning back.
            if (transform.localScale.x >= targetedScale) {
                scalingUp = false;
                dir = -1;
            }
        } else {
            dir = -1;
            if (transform.localScale.x <= originalScale) {
                scalingUp = true;
                dir = 1;
            }
        }

        transform.localScale += Vector3.one * dir * scalingSpeed * Time.deltaTime;
    }
}
