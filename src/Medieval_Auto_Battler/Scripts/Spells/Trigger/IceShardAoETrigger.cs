/*
 * While enabled, damages each entering enemy and slows it with a freeze. The freeze duration comes
 * from the freeze_duration stat or from SetFreezeDuration.
 */
using UnityEngine;

public class IceShardAoETrigger : SpellTrigger
{
    [SerializeField] private SlowEffect freeze;

    protected override void OnHitEnemy(EnemyBase enemy)
    {
        if (enabled == true)
        {
            DamageEnemy(enemy, damage * enemy.GetDamageMultiplier());
            // If freeze_duration is missing from the content it reads as 0, so the enemy takes the
            // damage but is not slowed.
            if (freeze.duration > 0f)
            {
                enemy.OnSlow(freeze);
            }
        }
        base.OnHitEnemy(enemy);
    }

    public override void SetStats(SpellStatsheet stats)
    {
        base.SetStats(stats);
        freeze.duration = stats.GetStat("freeze_duration");
    }
    public void SetFreezeDuration(float freezeDuration)
    {
        freeze.duration = freezeDuration;
    }
}
