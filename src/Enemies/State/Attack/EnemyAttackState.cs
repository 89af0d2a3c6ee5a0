/*
 * Triggers the Attack animation every hitRate seconds while active; OnEnemyAttack passes damage to
 * enemy.OnBaseHit.
 */
using UnityEngine;

public class EnemyAttackState : EnemyState
{
    [SerializeField] protected int damage = 1;
    [SerializeField] protected float hitRate = 1;
    protected float hitTimer;

    public override void OnEnemyEnable()
    {
        base.OnEnemyEnable();
        
        // Starting at hitRate means the first update after enabling already exceeds it, so the
        // first attack triggers immediately.
        hitTimer = hitRate;
    }

    protected virtual void UpdateAttack()
    {
        hitTimer += Time.deltaTime;
        if (hitTimer > hitRate)
        {
            anim.SetTrigger("Attack");
            // Subtracting instead of zeroing keeps the leftover time, so the attack rhythm does
            // not drift with frame length.
            hitTimer -= hitRate;
        }
    }

    public override void UpdateState()
    {
        UpdateAttack();
    }

    public virtual void OnEnemyAttack()
    {
        enemy.OnBaseHit(damage, true);
    }
}
