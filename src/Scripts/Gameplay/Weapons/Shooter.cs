/*
 * Pooled projectile launcher. Awake creates the projectile pool. One of the Load overloads turns
 * the statsheet into final damage, count and knockback and sizes the pool. Fire then aims at a
 * target and spawns a fan of projectiles through the overridable GenerateProjectile. Load must
 * follow Awake, since it prepares the pool.
 */
using UnityEngine;

public class Shooter : ObjectPoolManager
{
    [SerializeField]
    protected ShooterStatsheet stats = new ShooterStatsheet();

    [SerializeField]
    protected GameObject projectilePrefab;

    [SerializeField]
    protected float projectileAngle = 4;

    protected ObjectPool projectilePool;

    public ShooterStatsheet GetStats()
    {
        return stats;
    }

    protected virtual void Awake()
    {
        projectilePool = CreateObjectPool(projectilePrefab);
        projectilePool.transform.localPosition = Vector3.zero;
    }

    public float GetFiringCooldown()
    {
        // Seconds between shots; e.g. firerate 4 gives 0.25.
        return 1 / stats.firerate;
    }

    protected virtual GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        var p = projectilePool.Instantiate(transform.position, Quaternion.identity);
        p.GetComponent<Projectile>().SetStats(stats);
        p.GetComponent<Projectile>().SetDirection(direction, angle);

        return p;
    }

    /// <summary>
    /// Returns the amount of projectiles fired.
    /// </summary>
    public virtual int Fire(GameObject enemy)
    {
        return Fire(enemy.transform.position);
    }

    public virtual int Fire(Vector3 target)
    {
        if (projectilePrefab)
        {
            Vector3 direction = target - transform.position;
            // Drops z so the aim stays in the 2D plane.
            direction.Scale(new Vector3(1, 1, 0));
            direction.Normalize();

            return FireProjectile(stats.projectile, direction);
        }

        return 1;
    }

    protected virtual int FireProjectile(int projectile, Vector3 direction)
    {
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        if (projectile == 1)
        {
            GenerateProjectile(direction, angle);
        }
        else
        {
            // Centres the fan on the aim; when called from Fire, 3 projectiles with
            // projectileAngle 4 and aim 90 give shots at 86, 90 and 94 degrees.
            angle -= projectileAngle * 0.5f * (stats.projectile - 1);
            for (int i = 0; i < projectile; ++i)
            {
                Vector2 dir = Quaternion.Euler(0.0f, 0.0f, angle + i * projectileAngle) * Vector3.right;
                GenerateProjectile(dir, angle + i * projectileAngle);
            }
        }

        return projectile;
    }

    protected virtual int GetProjectilePoolBaseCount()
    {
        // Pool sized for about 1.5 s of fire; e.g. firerate 2 with 3 projectiles prepares 9.
        return Mathf.Max(1, (int)(1.5f * stats.firerate * stats.projectile));
    }

    public virtual void Load()
    {
        // Use these custom load functions for guns since they carry attributes
        stats.Load();
        // The total damage for the projectile count is split evenly across the projectiles
        // actually fired.
        stats.damage *= StatDirectory.GetProjectileTotalDamage(stats.projectile);
        stats.projectile = StatDirectory.GetProjectileCount(stats.projectile);
        stats.damage /= stats.projectile;

        // Knockback isn't affected by player level, but by rate of fire and projectile count
        stats.knockback = ShooterStatsheet.baseKnockback + stats.knockback / stats.firerate / stats.projectile;

        projectilePool.Prepare(GetProjectilePoolBaseCount());
    }

    public virtual void Load(float playerDamage, HeroContent hero, int level)
    {
        stats.Load(hero, level);
        // This overload scales damage by playerDamage and leaves count and knockback as stats.Load
        // sets them.
        stats.damage *= playerDamage;

        projectilePool.Prepare(GetProjectilePoolBaseCount());
    }
}
