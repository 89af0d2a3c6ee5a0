using UnityEngine;

public class EnemySlideToAttackState : EnemyMoveToAttackState
{
    [SerializeField] private Rigidbody2D rigid;

    public void OnEnemyMovement()
    {
        // Only execute if this state is active
        if (enemy.activeState == this)
            rigid.AddForce(Vector2.left * movementSpeed * enemy.movementMultiplier, ForceMode2D.Impulse);
    }

    /// <summary>
    /// Motion comes only from the impulses in OnEnemyMovement, so the base translation is skipped.
    /// </summary>
    public override void UpdateState()
    {
        // Check if we hit any boundaries (since we are technically still in EnemyMovementState)
        OnMovement();
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        // Zero the velocity so leftover impulse doesn't carry into the next state.
        rigid.velocity = Vector2.zero;
    }
}
