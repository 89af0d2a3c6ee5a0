/*
 * Base pooled projectile. After a shooter spawns it and calls SetStats and SetDirection, it moves
 * in a straight line each physics step and turns trigger contacts with enemies or orbitals into
 * hits. It returns to its pool when it leaves the world or on a non-piercing hit. Per-shot state
 * is reset in OnEnable because pooled instances are reused. Subclasses change movement, damage and
 * removal through the virtual hooks, while crit rolls, damage text and hit statistics stay here.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    [SerializeField]
    protected Rigidbody2D rigid;
    [SerializeField]
    protected BoxCollider2D box;

    public float shotSpeed = 15;

    /// <summary>
    /// Inspector setting copied into trackProjectile on each enable; TrackProjectile clears the
    /// copy after the first landed hit, so a shot counts once.
    /// </summary>
    [SerializeField]
    private bool trackProjectileAcc;
    private bool trackProjectile;

    [SerializeField]
    protected float rotationRate = 0;

    [SerializeField]
    protected Color dmgColor = Color.white;
    [SerializeField]
    protected Color critColor = new Color(1, 0.15f, 0.35f);

    [HideInInspector]
    protected ShooterStatsheet stat;

    protected Vector2 direction;

    [SerializeField]
    protected float piercing = 0;
    /// <summary>
    /// Multiplied by piercing for every enemy passed through, and reset to 1 on enable.
    /// </summary>
    protected float piercingDmgMultiplier = 1;

    private PooledObject pool;

    protected bool destroyed = false;

    public virtual void SetStats(ShooterStatsheet stat)
    {
        this.stat = stat;
    }

    private void Start()
    {
        // Fetched once in Start; DestroyProjectile relies on it to return the object.
        pool = GetComponent<PooledObject>();
    }

    public bool IsPiercing()
    {
        return piercing > 0;
    }

    protected virtual void OnEnable()
    {
        destroyed = false;
        piercingDmgMultiplier = 1;

        trackProjectile = trackProjectileAcc;
    }

    public virtual void SetDirection(Vector3 direction)
    {
        // Derives the rotation from the direction; e.g. (0, 1) gives 90 degrees.
        SetDirection(direction, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
    }

    public virtual void SetDirection(Vector3 direction, float angle)
    {
        this.direction = direction;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }

    protected virtual void FixedUpdate()
    {
        rigid.MovePosition(rigid.position + direction * (Time.fixedDeltaTime * shotSpeed));
        rigid.MoveRotation(rigid.rotation + rotationRate * Time.fixedDeltaTime);

        // Removed only once the box lies wholly past a border, not when it merely touches one.
        if (box.bounds.min.x > WorldBorder.rightBorder
            || box.bounds.min.y > WorldBorder.topBorder
            || box.bounds.max.x < WorldBorder.leftBorder
            || box.bounds.max.y < WorldBorder.botBorder)
        {
            OnBoundsExit();
        }
    }

    public virtual void DestroyProjectile()
    {
        pool.Destroy();
        destroyed = true;
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (destroyed)
        {
            return;
        }

        if (other.gameObject.CompareTag("Enemy"))
        {
            OnEnemyCollision(other.gameObject.GetComponent<EnemyBase>());
        }
        else if (other.gameObject.CompareTag("Orbital"))
        {
            OnOrbitalCollision(other.gameObject.GetComponent<Orbital>());
        }
    }

    protected bool GenerateCrit()
    {
        // critChance is a percentage; e.g. 25 gives a 25% chance.
        return Random.Range(0, 100.0f) < stat.critChance;
    }

    protected void DamageEnemy(EnemyBase enemy, float damage, Color damageColor)
    {
        // Damage text appears only when the enemy accepts the hit. It is placed three quarters of
        // the way from the projectile to the enemy's centre and shows the damage truncated to an
        // integer.
        if (enemy.OnProjectileHit(damage))
        {
            WorldCanvas.AddDamageText(transform.position + (enemy.GetCenterPosition() - transform.position) * 0.75f, (int)damage, damageColor);
        }
    }

    public virtual float GetDamage()
    {
        // Never below 1, so piercing falloff cannot reduce a hit to nothing.
        return Mathf.Max(1, stat.damage * piercingDmgMultiplier);
    }

    protected virtual void ApplyKnockback(EnemyBase enemy)
    {
        // Pushes only enemies to the right of the projectile, and always toward +x.
        if (stat.knockback > 0 && transform.position.x < enemy.transform.position.x)
        {
            enemy.OnProjectileKnockback(Vector3.right * stat.knockback);
        }
    }

    protected virtual void OnEnemyCollisionDestroyProjectile()
    {
        if (piercing > 0)
        {
            // Piercing shots survive and lose damage per enemy; e.g. piercing 0.5 and damage 10
            // give 10, 5 and 2.5 on successive hits.
            piercingDmgMultiplier *= piercing;
        }
        else
        {
            DestroyProjectile();
        }
    }

    protected virtual void OnEnemyCollision(EnemyBase enemy)
    {
        if (GenerateCrit())
        {
            // Crits are counted only while the shot has not yet landed, matching the single count
            // in TrackProjectile.
            if(trackProjectile)
            {
                GameplayStatistics.shotsCrit += 1;
            }

            DamageEnemy(enemy, GetDamage() * stat.critDamage * enemy.GetDamageMultiplier(), critColor);
        }
        else
        {
            DamageEnemy(enemy, GetDamage() * enemy.GetDamageMultiplier(), dmgColor);
        }

        ApplyKnockback(enemy);

        TrackProjectile();

        // Runs last, so the damage and knockback above use the multiplier from before this hit.
        OnEnemyCollisionDestroyProjectile();
    }

    protected virtual void OnOrbitalCollisionDestroyProjectile()
    {
        DestroyProjectile();
    }

    protected virtual void OnOrbitalCollision(Orbital orbital)
    {
        orbital.OnProjectileHit();

        TrackProjectile();

        OnOrbitalCollisionDestroyProjectile();
    }

    protected void OnBoundsExit()
    {
        DestroyProjectile();
    }

    protected void TrackProjectile()
    {
        if (trackProjectile)
        {
            GameplayStatistics.shotsLanded += 1;
            trackProjectile = false;
        }
    }
}
