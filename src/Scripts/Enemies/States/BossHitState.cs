/*
 * Idle state that fires the Hit animation trigger when the idle begins.
 */
using UnityEngine;

public class BossHitState : EnemyIdleState
{
    protected override void OnIdleEnter()
    {
        anim.SetTrigger("Hit");
    }
}
