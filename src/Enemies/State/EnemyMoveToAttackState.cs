using UnityEngine;

// Basically a simplified movement state, that moves an enemy towards a target destination
// When it collides with a platform/base, it switches to an attackState
public class EnemyMoveToAttackState : EnemyMovementState
{
    [SerializeField] protected EnemyAttackState attackState;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        // Held true for the whole state. OnStateExit clears it.
        anim.SetBool("Move", true);
    }

    public override void OnCollideBase()
    {
        enemy.ChangeState(attackState);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        anim.SetBool("Move", false);
    }
}
