/*
 * Cycles the animator's ActionIndex through 0, 1, 2 after each shot by the base controller.
 */
using UnityEngine;

public class ArthurController : WeaponConditionController
{
    protected override void Shoot()
    {
        base.Shoot();
        anim.SetInteger("ActionIndex", anim.GetInteger("ActionIndex") + 1 > 2 ? 0 : anim.GetInteger("ActionIndex") + 1);
    }
}
