/*
 * Scales the object from minScale up to minScale plus scale along a curve that overshoots before
 * it settles, driven by the inherited lerp callbacks.
 */
using UnityEngine;

public class EaseOutBackScale : LerpComponent
{
    private float Lerp(float t)
    {
        float tSqr = t * t;
        float tCb = t * t * t;
        // The polynomial -2t^5 + 4t^4 + t^3 - 7t^2 + 5t gives 0 at t 0, 1 at t 1 and about 1.06 at
        // t 0.5.
        return (-2 * tCb * tSqr) + (4 * tSqr * tSqr) + (1 * tCb) + (-7 * tSqr) + (5 * t);
    }

    [SerializeField] private float scale = 1.0f;
    [SerializeField] private float minScale;

    public override void SetLerpBegin(float speed)
    {
        transform.localScale = Vector3.one * minScale;
    }

    public override void SetLerp(float timer)
    {
        transform.localScale = Vector3.one * minScale + Vector3.one * Lerp(timer / time) * scale;
    }

    public override void SetLerpEnd(float speed)
    {
        transform.localScale = Vector3.one * minScale + Vector3.one * scale;
    }
}
