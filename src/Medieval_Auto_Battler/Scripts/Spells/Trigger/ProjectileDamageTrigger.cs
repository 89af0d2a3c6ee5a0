/*
 * A SpellTrigger whose damage goes through the enemy's projectile-hit path. An accepted hit
 * flashes the enemy, knockback can push it right, and the first hit after each enable can count as
 * a landed shot.
 */
using UnityEngine;

public class ProjectileDamageTrigger : SpellTrigger
{
    public float knockback = 0f;

    [SerializeField] private bool trackProjectileAcc;
    /// <summary>
    /// Copied from trackProjectileAcc on each enable and cleared after counting, so at most one
    /// landed shot is recorded per activation.
    /// </summary>
    private bool trackProjectile;

    void OnEnable()
    {
        trackProjectile = trackProjectileAcc;
    }

    protected void TrackProjectile()
    {
        if (trackProjectile == true)
        {
            GameplayStatistics.shotsLanded++;
            trackProjectile = false;
        }
    }

    protected override bool DamageEnemy(EnemyBase enemy, float damage)
    {
        if (enemy.OnProjectileHit(damage) == true)
        {
            WorldCanvas.AddDamageText(enemy.GetCenterPosition(), (int)damage, damageColor);
            return true;
        }
        return false;
    }
    protected virtual void OnHitEnemyResponse(EnemyBase enemy, float damage)
    {
        if (DamageEnemy(enemy, damage * enemy.GetDamageMultiplier()) == true)
        {
            enemy.OnHitEffect(StatusEffectColor.onHit);
        }

        // Knockback applies only when the enemy is right of the projectile, and it pushes the
        // enemy further right.
        if (knockback > 0f && transform.position.x < enemy.transform.position.x)
        {
            enemy.OnProjectileKnockback(Vector3.right * knockback, 0f);
        }

        TrackProjectile();
    }
    protected override void OnHitEnemy(EnemyBase enemy)
    {
        if (enabled == true)
        {
            OnHitEnemyResponse(enemy, damage);
        }
        base.OnHitEnemy(enemy);
    }

    /// <summary>
    /// Sets damage and knockback directly without going through SetStats.
    /// </summary>
    public void Set(float damage, float knockback)
    {
        this.damage = damage;
        this.knockback = knockback;
    }
}
