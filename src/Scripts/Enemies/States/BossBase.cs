/*
 * Boss variant of EnemyBase that ignores projectile knockback and scales damage-over-time with its
 * own static bossDamage. It counts bosses instead of mobs on despawn and calls OnSpellHitResponse
 * after each spell hit that lands.
 */
using UnityEngine;

public class BossBase : EnemyBase
{
    public static float bossDamage = 1;

    public override bool OnSpellHit(float damage)
    {
        if (base.OnSpellHit(damage))
        {
            OnSpellHitResponse();
            return true;
        }
        else
        {
            return false;
        }
    }

    protected virtual void OnSpellHitResponse()
    {

    }

    public override void OnProjectileKnockback(Vector3 knockbackAmount, float delay = 0)
    {
        
    }

    public override float GetDamageMultiplier()
    {
        return bossDamage;
    }

    protected override void OnDespawn()
    {
        GameplayStatistics.bossesKilled++;
    }
}
