/*
 * Damages each entering enemy and applies a slow when both its duration and its percent are
 * positive.
 */
using UnityEngine;

public class MultiTickSlowTrigger : SpellTrigger
{
    [SerializeField] private SlowEffect slow;

    protected override void OnHitEnemy(EnemyBase enemy)
    {
        DamageEnemy(enemy, damage * enemy.GetDamageMultiplier());

        if (slow.duration > 0f && slow.percent > 0f)
        {
            enemy.OnSlow(slow);
        }

        base.OnHitEnemy(enemy);
    }

    public override void SetStats(SpellStatsheet stats)
    {
        base.SetStats(stats);
        // The stat is a percentage, e.g. 30 becomes 0.3, and the duration keeps its inspector
        // value.
        slow.percent = stats.GetStat("slow_percent") * 0.01f;
    }
}
