/*
 * Hits each enemy at most once per activation, damaging it and knocking it right by
 * knockbackAmount.
 */
using System.Collections.Generic;
using UnityEngine;

public class TravellingKnockbackTrigger : SpellTrigger
{
    [SerializeField] protected float knockbackAmount = 1f;

    /// <summary>
    /// Holds the living enemies already hit in this activation and is cleared on every enable.
    /// </summary>
    protected List<EnemyBase> triggeredEnemy = new List<EnemyBase>();

    protected virtual void OnEnable()
    {
        triggeredEnemy.Clear();
    }

    protected virtual void OnHitEnemyResponse(EnemyBase enemy)
    {
        if (DamageEnemy(enemy, damage * enemy.GetDamageMultiplier()) == true)
        {
            enemy.OnHitEffect(StatusEffectColor.onHit);
        }

        enemy.OnSpellKnockback(Vector3.right * knockbackAmount, 0f);

        // An enemy killed by the hit is not recorded, and only recorded enemies are blocked from
        // further hits.
        if (enemy.IsDead() == false)
        {
            triggeredEnemy.Add(enemy);
        }
    }
    protected override void OnHitEnemy(EnemyBase enemy)
    {
        if (enabled == true && triggeredEnemy.Contains(enemy) == false)
        {
            OnHitEnemyResponse(enemy);
        }
        base.OnHitEnemy(enemy);
    }

    public override void SetStats(SpellStatsheet stats)
    {
        base.SetStats(stats);
        // The knockback stat replaces the inspector value, and a missing stat gives 0, which means
        // no push.
        knockbackAmount = stats.GetStat("knockback");
    }
    public void SetKnockback(float knockbackAmount)
    {
        this.knockbackAmount = knockbackAmount;
    }
}
