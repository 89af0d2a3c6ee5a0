/*
 * A Projectile whose damage multiplier grows from fromDamage to toDamage as an internal scale
 * rises from 0 to 1. The scale restarts at every enable, and onScaleEnd fires when it reaches 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class ScalingProjectile : Projectile
{
    [SerializeField] float scaleRate = 0.25f;
    [SerializeField] float fromDamage = 1;
    [SerializeField] float toDamage = 2;
    [SerializeField] UnityEvent onScaleEnd;
    protected override void OnEnable()
    {
        base.OnEnable();
        // Stopping first keeps a reused projectile from running two ramps at once.
        StopAllCoroutines();
        StartCoroutine(DoScale());
    }

    float scale;
    IEnumerator DoScale()
    {
        scale = 0;
        while (scale < 1)
        {
            // With scaleRate 0.25 the ramp lasts 4 seconds.
            scale += scaleRate * Time.deltaTime;
            yield return null;
        }
        scale = 1;
        if(onScaleEnd != null) onScaleEnd.Invoke();
    }

    public override float GetDamage()
    {
        // The multiplier eases with smoothstep: halfway through the ramp, with 1 and 2 as bounds,
        // it gives 1.5.
        return base.GetDamage() * Mathf.Lerp(fromDamage, toDamage, Mathf.SmoothStep(0, 1, scale));
    }
}
