/*
 * Grenade whose flight is set up in OnEnable: its distance to the cursor sets the fuse length and
 * a constant acceleration that makes it cover that distance as the fuse runs out. Its sprite spins
 * with its current speed, and it bounces off world borders. A direct enemy hit applies the
 * projectile share of damage and knockback, then detonates. The fuse timer, an orbital hit, or any
 * other call to DestroyProjectile also detonates it, spawning a pooled explosion that carries the
 * explosion share. Crits are rolled separately for the impact and the blast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrenadeProjectile : BouncyProjectile
{
    /// <summary>
    /// Shares split damage and knockback between the direct hit and the blast; with both at 0.5, a
    /// GetDamage of 10 gives 5 on impact and 5 in the explosion.
    /// </summary>
    [SerializeField]
    private float projectileDamageShare = 0.5f;
    [SerializeField]
    private float explosionDamageShare = 0.5f;
    [SerializeField]
    private float projectileKnockbackShare = 0.5f;
    [SerializeField]
    private float explosionKnockbackShare = 0.5f;

    [SerializeField]
    private GameObject explosionPrefab;
    private ObjectPool explosionPool;

    [SerializeField]
    private GameObject critExplosionPrefab;
    private ObjectPool critExplosionPool;

    [SerializeField]
    private Transform spriteTransform;

    [SerializeField]
    private float fuseTime = 3.0f;

    private float velocity;
    private float deceleration;
    private float time;

    /// <summary>
    /// Static scratch values shared by every grenade; each OnEnable overwrites them before using
    /// them.
    /// </summary>
    private static Vector2 dir = Vector2.zero;
    private static float dist = 0.0f;

    private void Awake()
    {
        explosionPool = WorldPool.Instantiate(explosionPrefab);
        critExplosionPool = WorldPool.Instantiate(critExplosionPrefab);
    }

    IEnumerator TimedDestroy(float t)
    {
        yield return new WaitForSeconds(t);

        DestroyProjectile();
    }

    /// <summary>
    /// Only stores the direction and leaves the transform unrotated, since the spin is shown on
    /// spriteTransform instead.
    /// </summary>
    public override void SetDirection(Vector3 direction)
    {
        this.direction = direction;
    }

    public override void SetDirection(Vector3 direction, float angle)
    {
        this.direction = direction;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        transform.rotation = Quaternion.identity;

        dir = Cursor.position - transform.position;
        dist = dir.magnitude;

        // Slow down the projectile after going certain distance
        time = fuseTime;
        // The fuse scales with distance to the cursor, with 16 units giving the full fuseTime;
        // e.g. fuseTime 3 and dist 8 give 1.5 s.
        time *= dist / 16.0f;
        velocity = shotSpeed;
        // Solves dist = v·t + a·t²/2 for a, so the grenade covers dist by the end of the fuse;
        // e.g. dist 16, speed 15 and time 3 give a = 2·(16 − 45)/9 ≈ −6.44.
        deceleration = 2.0f * (dist - velocity * time) / (time * time);

        StartCoroutine(TimedDestroy(time));
    }

    protected override void FixedUpdate()
    {
        // Moves by the current speed before applying this step's acceleration.
        rigid.MovePosition(rigid.position + direction * (Time.fixedDeltaTime * velocity));
        velocity += deceleration * Time.fixedDeltaTime;

        // Spin follows the current speed, so the sprite turns slower as the grenade slows.
        spriteTransform.localRotation *= Quaternion.Euler(0, 0, velocity * 0.5f * rotationRate * Time.fixedDeltaTime);

        BorderCollisionCheck();
    }

    protected override void OnBorderCollision(Vector3 border)
    {
        // A border with zero x flips the vertical component; any other border flips the horizontal
        // one.
        if (border.x == 0)
        {
            SetDirection(Vector3.Scale(direction, new Vector3(1, -1, 1)));
        }
        else
        {
            SetDirection(Vector3.Scale(direction, new Vector3(-1, 1, 1)));
        }

        // Moves again right after reflecting, so the grenade steps away from the border in its new
        // direction.
        rigid.MovePosition(rigid.position + direction * (Time.fixedDeltaTime * velocity));
    }

    protected override void ApplyKnockback(EnemyBase enemy)
    {
        // Only enemies to the right of the grenade are pushed, and only by the projectile share of
        // knockback.
        if (stat.knockback > 0 && transform.position.x < enemy.transform.position.x)
        {
            enemy.OnProjectileKnockback(Vector3.right * stat.knockback * projectileKnockbackShare);
        }
    }

    public override void DestroyProjectile()
    {
        // This check keeps a repeat call from spawning a second explosion once the projectile is
        // marked destroyed.
        if (!destroyed)
        {
            if (GenerateCrit())
            {
                // Explosion damage is floored at 1 and, like knockback, handed to the spawned
                // explosion's damage trigger.
                critExplosionPool.Instantiate(rigid.position, Quaternion.identity)
                .GetComponent<ProjectileDamageTrigger>().Set(Mathf.Max(1, GetDamage() * stat.critDamage * explosionDamageShare), stat.knockback * explosionKnockbackShare);
            }
            else
            {
                explosionPool.Instantiate(rigid.position, Quaternion.identity)
                .GetComponent<ProjectileDamageTrigger>().Set(Mathf.Max(1, GetDamage() * explosionDamageShare), stat.knockback * explosionKnockbackShare);
            }

            base.DestroyProjectile();
        }
    }

    protected override void OnEnemyCollision(EnemyBase enemy)
    {
        if (GenerateCrit())
        {
            DamageEnemy(enemy, Mathf.Max(1, GetDamage() * stat.critDamage * enemy.GetDamageMultiplier() * projectileDamageShare), critColor);
        }
        else
        {
            DamageEnemy(enemy, Mathf.Max(1, GetDamage() * enemy.GetDamageMultiplier() * projectileDamageShare), dmgColor);
        }

        ApplyKnockback(enemy);

        // Every enemy hit detonates the grenade, whatever its piercing value.
        DestroyProjectile();
    }

    protected override void OnOrbitalCollision(Orbital orbital)
    {
        DestroyProjectile();
    }
}
