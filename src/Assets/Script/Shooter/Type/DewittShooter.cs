/*
 * Fixed-target shooter whose projectiles carry an ice shard effect with the shooter's damage and a
 * freeze duration from the hero stats.
 */
using UnityEngine;

public class DewittShooter : FixedTargetShooter
{
    /// <summary>
    /// Stays 1 until Load reads the freeze_duration stat.
    /// </summary>
    private float freezeDuration = 1f;

    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        var obj = base.GenerateProjectile(direction, angle);
        obj.GetComponent<IceShardAoETrigger>().SetDamage(stats.damage);
        obj.GetComponent<IceShardAoETrigger>().SetFreezeDuration(freezeDuration);
        return obj;
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        base.Load(playerDamage, hero, level);
        freezeDuration = hero.GetStat("freeze_duration", level);
    }
}
