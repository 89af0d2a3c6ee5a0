/*
 * Shooter that spawns its projectile directly at the target position, at z −100 and unrotated,
 * instead of launching it from the shooter.
 */
using UnityEngine;

public class TargetedShooter : Shooter
{
    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        direction.z = -100;
        return projectilePool.Instantiate(direction, Quaternion.identity);
    }

    public override int Fire(Vector3 target)
    {
        // Returns 0 and spawns nothing when no prefab is set.
        if (projectilePrefab)
        {
            GenerateProjectile(target, 0);

            return 1;
        }

        return 0;
    }
}
