/*
 * Charged dash. On hitting the base it deals impactDamage with sparks, shakes the camera, and
 * hands off to an idle state whose follow-up it sets to the attack.
 */
using UnityEngine;

public class GatekeeperChargedMovementState : EnemyMovementState
{
    
    [SerializeField] private EnemyIdleState nextState;
    [SerializeField] private GatekeeperAttackState attackState;
    [SerializeField] CameraShakeParameters cameraShake;
    [SerializeField] private int impactDamage = 20;

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        anim.SetBool("Move", true);
    }

    public override void OnCollideBase()
    {
        enemy.OnBaseHit(impactDamage, true);
        CameraShaker.Shake(cameraShake);
        // Flips the vertical part of movementSpeed, so later movement in this state heads the
        // other way.
        movementSpeed.y *= -1;
        nextState.nextState = attackState;
        enemy.ChangeState(nextState);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        anim.SetBool("Move", false);
    }
}
