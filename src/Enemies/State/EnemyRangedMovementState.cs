using UnityEngine;

// Basically a simplified movement state, that moves an enemy towards a target destination
public class EnemyRangedMovementState : EnemyMovementState
{
    [SerializeField] private float toAttackPosition;
    [SerializeField] private EnemyState nextState;

    public override void UpdateState()
    {
        if (transform.position.x <= toAttackPosition)
        {
            // Clamp to the attack position so a one-frame overshoot leaves the enemy exactly on
            // it.
            transform.position = new Vector3(toAttackPosition, transform.position.y, transform.position.z);
            enemy.ChangeState(nextState);
        }
        else
        {
            base.UpdateState();
        }
    }
}
