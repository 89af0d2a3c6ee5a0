/*
 * Projectile steered by the cursor while the left mouse button is held, moving faster the farther
 * away the cursor is; otherwise it coasts and slows down. It damages enemies it overlaps in pulses
 * set by fire rate rather than once on entry. Its destroy, knockback and movement methods are
 * replaced, so hits and leaving the world do not remove it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevitationProjectile : Projectile
{
    [SerializeField]
    private bool onTriggerEnter;

    [SerializeField]
    private bool rotateToDirection = true;
    [SerializeField]
    private float turnRate = 10;
    [SerializeField]
    private float fireRateShotSpeedFactor = 0.5f;

    private bool tick = true;
    private Coroutine deceleration;

    /// <summary>
    /// Shrinks the direction vector by a quarter every tick seconds, so released movement slows
    /// geometrically; after four shrinks, speed is about 0.32 of its start.
    /// </summary>
    IEnumerator Decelerate(float tick)
    {
        while (direction.sqrMagnitude > 0)
        {
            direction *= 0.75f;

            yield return new WaitForSeconds(tick);
        }
    }

    IEnumerator DoTickingBox()
    {
        // Opens the hit window for one physics step after each cooldown; e.g. firerate 4 lets
        // overlapping enemies be hit every 0.25 s.
        float cooldown = 1.0f / stat.firerate;

        while (true)
        {
            tick = false;
            yield return new WaitForSeconds(cooldown);
            tick = true;
            yield return new WaitForFixedUpdate();
        }
    }

    public override void SetStats(ShooterStatsheet stat)
    {
        base.SetStats(stat);

        StartCoroutine(DoTickingBox());
    }

    /// <summary>
    /// Entry hits count only when onTriggerEnter is set; otherwise damage comes from
    /// OnTriggerStay2D alone.
    /// </summary>
    protected override void OnTriggerEnter2D(Collider2D other)
    {
        if (onTriggerEnter)
        {
            base.OnTriggerEnter2D(other);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (!tick || destroyed)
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

    protected override void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            // Holding the button cancels any running slowdown, so steering starts from the current
            // direction.
            if (deceleration != null)
            {
                StopCoroutine(deceleration);
                deceleration = null;
            }

            Vector2 dir = Cursor.position - transform.position;
            float dist = dir.magnitude;
            dir.Normalize();

            // Inside FixedUpdate, Time.deltaTime returns the fixed step.
            direction += dir * turnRate * Time.deltaTime;
            direction.Normalize();

            // Step length scales with cursor distance, so the projectile closes in quickly when
            // far away and eases in when near.
            rigid.MovePosition(rigid.position + direction * (Time.deltaTime * dist * (shotSpeed + stat.firerate * fireRateShotSpeedFactor)));

            if (rotateToDirection)
            {
                rigid.rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            }
            else
            {
                rigid.MoveRotation(rigid.rotation + rotationRate * Time.deltaTime);
            }
        }
        else
        {
            if (deceleration == null)
            {
                // Started once per release; the stored handle lets the held branch stop it.
                deceleration = StartCoroutine(Decelerate(0.25f));
            }

            rigid.MovePosition(rigid.position + direction * (Time.deltaTime * (shotSpeed + stat.firerate * fireRateShotSpeedFactor)));
            rigid.MoveRotation(rigid.rotation + rotationRate * Time.deltaTime);
        }
    }

    /// <summary>
    /// Empty override: hits from this projectile push no enemy.
    /// </summary>
    protected override void ApplyKnockback(EnemyBase enemy)
    {

    }

    /// <summary>
    /// Empty override: hits leave the projectile active instead of returning it to the pool.
    /// </summary>
    public override void DestroyProjectile()
    {

    }
}
