/*
 * Lerp-back state that plays Hit and puts its target knockbackDistance to the right of the lerp
 * start.
 */
using UnityEngine;

public class BossKnockbackState : EnemyLerpBackState
{
    [SerializeField] float knockbackDistance = 1;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        anim.SetTrigger("Hit");

        toLerpPosition = fromLerpPosition + Vector3.right * knockbackDistance;
    }

}
