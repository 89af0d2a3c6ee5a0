/*
 * Attack state that records the x where attacking began, and returns to the movement state if the
 * enemy is pushed right by more than knockbackAllowance.
 */
using UnityEngine;

public class EnemyAttackMoveState : EnemyAttackState
{
    [SerializeField] protected EnemyMovementState moveState;
    [SerializeField] protected float knockbackAllowance = 0.05f;

    protected float attackPosition;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        attackPosition = transform.position.x;
    }

    public override void UpdateState()
    {
        // With an allowance of 0.05, a push from x 2.00 to 2.06 leaves the attack, while moving
        // left never does.
        if (transform.position.x > attackPosition && transform.position.x - attackPosition > knockbackAllowance)
            enemy.ChangeState(moveState);
        else
            UpdateAttack();
    }
}
