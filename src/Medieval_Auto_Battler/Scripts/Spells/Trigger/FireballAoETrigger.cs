/*
 * Damages each entering enemy and adds a burn over time whenever the burn's per-tick damage is
 * positive.
 */
using UnityEngine;

public class FireballAoETrigger : SpellTrigger
{
    [SerializeField] private DoTEffect dot;

    protected override void OnHitEnemy(EnemyBase enemy)
    {
        DamageEnemy(enemy, damage * enemy.GetDamageMultiplier());
        if (dot.damagePerTick > 0f)
        {
            enemy.OnDoT(dot);
        }

        base.OnHitEnemy(enemy);
    }

    public override void SetStats(SpellStatsheet stats)
    {
        base.SetStats(stats);
        // Per-tick burn damage is baseDamage times the burn_damage stat, and the tick rate keeps
        // its inspector value.
        dot.InitDoT(stats.baseDamage * stats.GetStat("burn_damage"), stats.GetStat("burn_duration"), dot.tickRate);
    }
}
