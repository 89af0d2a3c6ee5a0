/*
 * Attack state that holds the Attack animation flag and relies on animation events.
 * OnGatekeeperAttack damages the base and shakes the camera, and the animation's end moves to
 * nextState. Pushed right more than knockbackAllowance from where the attack began, it switches to
 * charging instead.
 */
using UnityEngine;

public class GatekeeperAttackState : EnemyState
{
    [SerializeField] protected float knockbackAllowance = 0.5f;
    [SerializeField] private EnemyState nextState;
    [SerializeField] private GatekeeperChargeState chargeState;
    [SerializeField] private int damage = 10;

    protected float attackPosition;

    [SerializeField] CameraShakeParameters cameraShake;

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        anim.SetBool("Attack", true);
        attackPosition = transform.position.x;
    }

    public override void UpdateState()
    {
        // Example: an attack begun at x 3 with allowance 0.5 switches to charging once x passes
        // 3.5. Moves to the left never trigger it.
        if (transform.position.x > attackPosition && transform.position.x - attackPosition > knockbackAllowance)
        {
            enemy.ChangeState(chargeState);
        }
    }

    // Animation Events
    public void OnGatekeeperAttack()
    {
        enemy.OnBaseHit(damage);
        CameraShaker.Shake(cameraShake);
    }

    public void OnGatekeeperAttackAnimEnd()
    {
        enemy.ChangeState(nextState);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        anim.SetBool("Attack", false);
    }
}
