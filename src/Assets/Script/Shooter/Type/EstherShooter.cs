/*
 * Fires a single zap from the shooter's own spot, turned toward the aim. It deals flat damage plus
 * a share of the target's current health taken from the bloodrazor stat.
 */
using UnityEngine;

public class EstherShooter : Shooter
{
    private Vector3 position;
    private float bloodrazor;

    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        // Uses the shooter's x and y with z at -100.
        position.Set(transform.position.x, transform.position.y, -100);
        var obj = projectilePool.Instantiate(position, Quaternion.Euler(0f, 0f, angle));
        obj.GetComponent<ZapAoETrigger>().SetDamage(stats.damage);
        obj.GetComponent<ZapAoETrigger>().SetCurrentHealthDamage(bloodrazor);
        return obj;
    }

    /// <summary>
    /// Ignores the projectile count and always spawns one.
    /// </summary>
    protected override int FireProjectile(int projectile, Vector3 direction)
    {
        GenerateProjectile(direction, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
        return 1;
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        base.Load(playerDamage, hero, level);
        // A percentage stat: 8 becomes 0.08.
        bloodrazor = hero.GetStat("bloodrazor", level) * 0.01f;
    }
}
