/*
 * Splits a projectile's effect between a direct hit and an explosion. A hit deals the projectile
 * share of damage and knockback and then destroys the projectile. Destruction spawns a normal or
 * crit explosion from pools made in Awake, with the explosion shares. A crit is rolled separately
 * for the hit and for the explosion.
 */
using UnityEngine;

public class ExplosiveProjectile : Projectile
{
    [SerializeField] private GameObject explosionPrefab;
    private ObjectPool explosionPool;

    [SerializeField] private float projectileDamageShare = 0.5f;
    [SerializeField] private float explosionDamageShare = 0.5f;
    [SerializeField] private float projectileKnockbackShare = 0.5f;
    [SerializeField] private float explosionKnockbackShare = 0.5f;

    [SerializeField] private GameObject critExplosionPrefab;
    private ObjectPool critExplosionPool;

    private float explosionOffset;

    private void Awake()
    {
        explosionPool = WorldPool.Instantiate(explosionPrefab);
        critExplosionPool = WorldPool.Instantiate(critExplosionPrefab);
        // Half the collider's x extent, a quarter of its width, sets how far ahead of the body the
        // explosion spawns.
        explosionOffset = GetComponent<Collider2D>().bounds.extents.x * 0.5f;
    }

    protected override void ApplyKnockback(EnemyBase enemy)
    {
        // Pushes only enemies to the right of the projectile, and only when knockback is positive.
        if (stat.knockback > 0 && transform.position.x < enemy.transform.position.x)
        {
            enemy.OnProjectileKnockback(Vector3.right * stat.knockback * projectileKnockbackShare, 0f);
        }
    }

    public override void DestroyProjectile() {
        // The destroyed guard ensures only one explosion per projectile.
        if (!destroyed)
        {
            if (GenerateCrit())
            {
                critExplosionPool.Instantiate(rigid.position + (Vector2)direction * explosionOffset, Quaternion.identity).GetComponent<ProjectileDamageTrigger>().Set(Mathf.Max(1, GetDamage() * stat.critDamage * explosionDamageShare), stat.knockback * explosionKnockbackShare);
            }
            else
            {
                // Example: damage 10 with share 0.5 gives explosion damage 5, and never less than
                // 1.
                explosionPool.Instantiate(rigid.position + (Vector2)direction * explosionOffset, Quaternion.identity).GetComponent<ProjectileDamageTrigger>().Set(Mathf.Max(1, GetDamage() * explosionDamageShare), stat.knockback * explosionKnockbackShare);
            }
            base.DestroyProjectile();
        }
    }

    protected override void OnEnemyCollision(EnemyBase enemy)
    {
        if (GenerateCrit())
        {
            // Example: damage 10, crit damage 2, enemy multiplier 1 and share 0.5 give 10 direct
            // damage.
            DamageEnemy(enemy, Mathf.Max(1, GetDamage() * stat.critDamage * enemy.GetDamageMultiplier() * projectileDamageShare), critColor);
        }
        else
        {
            DamageEnemy(enemy, Mathf.Max(1, GetDamage() * enemy.GetDamageMultiplier() * projectileDamageShare), dmgColor);
        }
        ApplyKnockback(enemy);

        DestroyProjectile();
    }

    protected override void OnOrbitalCollision(Orbital orbital)
    {
        // Orbitals take no direct damage but still set off the explosion.
        DestroyProjectile();
    }
}
