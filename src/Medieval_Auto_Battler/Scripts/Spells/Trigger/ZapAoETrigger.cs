/*
 * While enabled, damages entering enemies with the scaled base damage plus a share of their
 * current health.
 */
using UnityEngine;

public class ZapAoETrigger : SpellTrigger
{
    [SerializeField] private float currentHealthPercent;
    protected override void OnHitEnemy(EnemyBase enemy)
    {
        if (enabled == true)
        {
            // E.g. damage 10, multiplier 1, health 200 and share 0.05 give 10 + 10 = 20. The
            // health part is not multiplied.
            DamageEnemy(enemy, damage * enemy.GetDamageMultiplier() + enemy.GetCurrentHealth() * currentHealthPercent);
        }
        base.OnHitEnemy(enemy);
    }

    public override void SetStats(SpellStatsheet stats)
    {
        base.SetStats(stats);
        // The bloodrazor stat is a percentage, e.g. 5 becomes 0.05.
        currentHealthPercent = stats.GetStat("bloodrazor") * 0.01f;
    }
    public void SetCurrentHealthDamage(float currentHealthPercent)
    {
        this.currentHealthPercent = currentHealthPercent;
    }
}
