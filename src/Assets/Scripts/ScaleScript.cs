/*
 * Lerp step that scales the object from fromScale to toScale, using the inherited time and
 * smoothstep easing.
 */
using UnityEngine;

public class ScaleScript : LerpComponent
{
    [SerializeField] Vector3 fromScale;
    [SerializeField] Vector3 toScale;
    public override void SetLerpBegin(float speed = 1)
    {
        transform.localScale = fromScale;
    }

    public override void SetLerp(float timer)
    {
        // The eased factor is SmoothStep of timer/time: a quarter of the way through gives
        // 0.15625, and halfway gives 0.5.
        transform.localScale = Vector3.Lerp(fromScale, toScale, Mathf.SmoothStep(0, 1, timer / time));
    }

    public override void SetLerpEnd(float speed = 1)
    {
        transform.localScale = toScale;
    }
}
