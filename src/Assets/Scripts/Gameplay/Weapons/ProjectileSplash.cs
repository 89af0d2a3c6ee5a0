/*
 * After a direct hit, ProjectileSplash enables its area collider and tells every response which
 * enemy was struck. It then passes each collider entering the area to the responses, each applying
 * one effect: burn, extra damage, freeze, knockback or slow. Responses use the stored enemy to
 * treat the directly hit target differently. Shooter components call the Set methods to copy
 * per-hero values in before the hit. The projectile is removed on the Update after anything enters
 * the area, unless it pierces.
 */
using UnityEngine;

public abstract class ProjectileSplashResponse : MonoBehaviour
{
    /// <summary>
    /// Enemy struck directly; cleared on enable so a reused instance forgets the previous shot.
    /// </summary>
    protected EnemyBase splashedEnemy;

    public abstract void OnSplashResponse(EnemyBase enemy);

    private void OnEnable()
    {
        splashedEnemy = null;
    }

    public void OnSplash(EnemyBase enemy)
    {
        splashedEnemy = enemy;
    }
}

public class ProjectileSplash : MonoBehaviour
{
    [SerializeField]
    private SplashProjectile projectile;
    [SerializeField]
    private CircleCollider2D splashArea;
    [SerializeField]
    private ProjectileSplashResponse[] splashResponse = new ProjectileSplashResponse[1];

    private EnemyBase splashedEnemy;
    private bool splashed = false;

    private void OnEnable()
    {
        splashed = false;
        // The area stays off until a direct hit, so splash effects only start from an impact.
        splashArea.enabled = false;
        splashedEnemy = null;
    }

    public void OnSplash(EnemyBase enemy)
    {
        splashArea.enabled = true;
        splashedEnemy = enemy;

        for (int i = 0; i < splashResponse.Length; ++i)
        {
            splashResponse[i].OnSplash(enemy);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider marks the splash, but only ones with an EnemyBase reach the responses.
        splashed = true;
        OnSplashResponse(other.GetComponent<EnemyBase>());
    }

    private void OnSplashResponse(EnemyBase enemy)
    {
        if (enemy != null)
        {
            for (int i = 0; i < splashResponse.Length; ++i)
            {
                splashResponse[i].OnSplashResponse(enemy);
            }
        }
    }

    private void Update()
    {
        // Non-piercing projectiles are removed on the first Update after something enters the
        // area.
        if (splashed && !projectile.IsPiercing())
        {
            projectile.DestroyProjectile();
        }
    }
}

public class ProjectileSplashBurn : ProjectileSplashResponse
{
    [SerializeField]
    private SplashProjectile projectile;
    [SerializeField]
    private DoTEffect burn;
    private float damagePerTick = 1;
    [SerializeField]
    private float probability = 1;

    public override void OnSplashResponse(EnemyBase enemy)
    {
        // The directly hit enemy always burns; others burn with the given probability, e.g. 0.3
        // for 30%.
        if (enemy == splashedEnemy || Random.Range(0.0f, 1.0f) < probability)
        {
            // damagePerTick acts as a multiplier of the projectile's current damage; e.g. 0.2 with
            // damage 10 gives 2 per tick.
            burn.damagePerTick = damagePerTick * projectile.GetDamage();
            enemy.OnDoT(burn);
        }
    }

    public void Set(DoTEffect burn, float probability)
    {
        // Writes into this component's own burn and keeps the multiplier separately, because
        // OnSplashResponse overwrites burn.damagePerTick on each use.
        this.burn.damagePerTick = damagePerTick = burn.damagePerTick;
        this.burn.duration = burn.duration;
        this.probability = probability;
    }
}

public class ProjectileSplashDamage : ProjectileSplashResponse
{
    [SerializeField]
    private float damage = 1;
    [SerializeField]
    private Color damageColor = UnityEngine.Color.white;

    private bool DamageEnemy(EnemyBase enemy, float damage)
    {
        if (enemy.OnProjectileHit(damage))
        {
            WorldCanvas.AddDamageText(transform.position + (enemy.GetCenterPosition() - transform.position) * 0.75f, (int)damage, damageColor);
            return true;
        }

        return false;
    }

    public override void OnSplashResponse(EnemyBase enemy)
    {
        // The directly hit enemy is skipped, since it already took the projectile's own damage.
        if (enemy != splashedEnemy)
        {
            DamageEnemy(enemy, damage * enemy.GetDamageMultiplier());
        }
    }

    public void SetDamage(float damage)
    {
        this.damage = damage;
    }
}

public class ProjectileSplashFreeze : ProjectileSplashResponse
{
    [SerializeField]
    private SlowEffect freeze;

    public override void OnSplashResponse(EnemyBase enemy)
    {
        enemy.OnSlow(freeze);
    }

    public void SetFreeze(SlowEffect freeze)
    {
        // Only the duration is copied; other freeze settings keep their inspector values.
        this.freeze.duration = freeze.duration;
    }
}

public class ProjectileSplashKnockback : ProjectileSplashResponse
{
    [SerializeField]
    private float knockback = 1;

    public override void OnSplashResponse(EnemyBase enemy)
    {
        // Only enemies to the right of the splash are pushed, always toward +x.
        if (transform.position.x < enemy.transform.position.x)
        {
            enemy.OnProjectileKnockback(Vector3.right * knockback);
            enemy.OnHitEffect(StatusEffectColor.onHit);
        }
    }

    public void SetKnockback(float knockback)
    {
        this.knockback = knockback;
    }
}

public class ProjectileSplashSlow : ProjectileSplashResponse
{
    [SerializeField]
    private SlowEffect slow;

    public override void OnSplashResponse(EnemyBase enemy)
    {
        enemy.OnSlow(slow);
    }

    public void SetSlow(SlowEffect slow)
    {
        // Only the percent is copied; other slow settings keep their inspector values.
        this.slow.percent = slow.percent;
    }
}
