/*
 * Ignores the aim point and spawns one projectile at a fixed serialized position with no rotation.
 */
using UnityEngine;

public class FixedTargetShooter : Shooter
{
    [SerializeField] private Vector3 target = Vector3.zero;

    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        // This uses the serialized field, not the aim passed to Fire.
        return projectilePool.Instantiate(target, Quaternion.identity);
    }

    public override int Fire(Vector3 target)
    {
        if (projectilePrefab)
        {
            GenerateProjectile(Vector3.zero, 0f);
            // Returns 1 when a prefab is set and 0 otherwise.
            return 1;
        }
        return 0;
    }
}
