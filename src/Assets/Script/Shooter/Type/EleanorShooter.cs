/*
 * Fires a spread whose projectile count grows with the number of live enemies, capped by a hero
 * stat.
 */
using UnityEngine;

public class EleanorShooter : Shooter
{
    private int maxProjectiles = 10;
    private float projectilePerEnemy = 0.1f;

    public override int Fire(Vector3 target)
    {
        if (projectilePrefab)
        {
            var direction = target - transform.position;
            // Zeroing z before normalizing keeps the aim in the 2D plane.
            direction.Scale(new Vector3(1f, 1f, 0f));
            direction.Normalize();

            // Example: 2 base projectiles and proj_per_enemy 5 (0.2) with 12 enemies give 2 + 2 =
            // 4.
            FireProjectile(Mathf.Min(maxProjectiles, stats.projectile + (int)(EnemyBase.count * projectilePerEnemy)), direction);
        }
        // Returns 1 whether or not a prefab is set.
        return 1;
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        base.Load(playerDamage, hero, level);
        maxProjectiles = (int)hero.GetStat("max_proj", level);
        projectilePerEnemy = 1f / hero.GetStat("proj_per_enemy", level);
    }
}
