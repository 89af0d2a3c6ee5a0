/*
 * Makes the number of projectiles grow with the enemy count, recomputing it just before each shot.
 */
using UnityEngine;

public class ProjPerEnemyController : AIController
{
    [SerializeField] private int maxProjectiles = 9;
    [SerializeField] private float projectilePerEnemy = 0.1f;
    
    protected override void OnShoot(GameObject target)
    {
        // Example: proj_per_enemy 10 gives 0.1, so 25 enemies yield 1 + 2 = 3 projectiles, capped
        // at maxProjectiles.
        shooter.GetStats().projectile = Mathf.Min(maxProjectiles, 1 + (int)(EnemyBase.count * projectilePerEnemy));
        base.OnShoot(target);
    }

    public override void Load(float playerDamage, int level)
    {
        base.Load(playerDamage, level);
        maxProjectiles = (int)heroContent.GetStat("max_proj", level);
        // The stat is the number of enemies per extra projectile, stored here as its reciprocal.
        projectilePerEnemy = 1f / heroContent.GetStat("proj_per_enemy", level);
    }
}
