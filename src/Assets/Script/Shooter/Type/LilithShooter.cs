/*
 * Spawns a targeted spell for one given enemy, always at a fixed position, passing that enemy and
 * the shooter's damage.
 */
using UnityEngine;
public class LilithShooter : TargetedShooter
{
    [SerializeField] private Vector3 projectilePosition = new Vector3(0f, 0f, -100f);
    
    protected override int GetProjectilePoolBaseCount()
    {
        // Reports 10 as the base count for this shooter's projectile pool.
        return 10;
    }

    protected void GenerateProjectile(GameObject enemy)
    {
        var obj = projectilePool.Instantiate(projectilePosition, Quaternion.identity);
        obj.GetComponent<TargetedEnemySpell>().SetTarget(enemy.GetComponent<EnemyBase>(), stats.damage);
    }

    public override int Fire(GameObject enemy)
    {
        if (projectilePrefab)
        {
            GenerateProjectile(enemy);
            // Returns 1 when a prefab is set and 0 otherwise.
            return 1;
        }
        return 0;
    }
}
