/*
 * Splash projectile whose damage grows during its flight, eased from fromDamage to toDamage times
 * the base damage, with an event raised when growth ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScalingProjectile : SplashProjectile
{
    [SerializeField]
    private float scaleRate = 0.25f;

    private float scale;

    [SerializeField]
    private float fromDamage = 1;
    [SerializeField]
    private float toDamage = 2;

    [SerializeField]
    private UnityEngine.Events.UnityEvent onScaleEnd;

    protected override void OnEnable()
    {
        base.OnEnable();

        // Stops any previous growth routine on a reused instance before restarting from zero.
        StopAllCoroutines();

        StartCoroutine(DoScale());
    }

    private IEnumerator DoScale()
    {
        scale = 0;

        while(scale < 1)
        {
            // At scaleRate 0.25, growth takes about 4 s.
            scale += scaleRate * Time.deltaTime;

            yield return null;
        }

        scale = 1;

        if(onScaleEnd != null)
        {
            onScaleEnd.Invoke();
        }
    }


    public override float GetDamage()
    {
        // SmoothStep eases the ramp; at scale 0.5 with 1 and 2 the multiplier is 1.5.
        return base.GetDamage() * Mathf.Lerp(fromDamage, toDamage, Mathf.SmoothStep(0, 1, scale));
    }
}
