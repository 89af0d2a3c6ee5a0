/*
 * Shooter variant that fires one projectile per shot, whatever the count. It loads its stats
 * without spreading damage over the projectile count unless projectileCount is set.
 */
using UnityEngine;

public class SingleShooter : Shooter
{
    [SerializeField]
    private bool projectileCount;

    [SerializeField]
    private float knockbackMultiplier = 0.25f;

    protected override int FireProjectile(int projectile, Vector3 direction)
    {
        // Ignores the count and fires a single shot straight at the target.
        GenerateProjectile(direction, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);

        return 1;
    }

    public override void Load()
    {
        // Use these custom load functions for guns since they carry attributes
        stats.Load();
        stats.damage *= StatDirectory.GetProjectileTotalDamage(stats.projectile);
        // When unset, the damage for the whole projectile count goes into the single shot; when
        // set, it is divided by the count.
        if (projectileCount)
        {
            stats.projectile = StatDirectory.GetProjectileCount(stats.projectile);
            stats.damage /= stats.projectile;
        }
        // Knockback is scaled by a flat multiplier instead of the base formula, and this load does
        // not prepare the pool.
        stats.knockback *= knockbackMultiplier;
    }
}
