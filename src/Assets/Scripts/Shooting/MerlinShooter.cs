/*
 * Creates projectiles like its base shooter and hands each one the shooter's current damage
 * through its SpellTrigger, which the projectile prefab must carry.
 */
using UnityEngine;

public class MerlinShooter : FixedTargetShooter
{
    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        GameObject projectile = base.GenerateProjectile(direction, angle);
        projectile.GetComponent<SpellTrigger>().SetDamage(stats.damage);
        return projectile;
    }
}
