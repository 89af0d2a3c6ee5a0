/*
 * Moves a projectile that the player steers. While the mouse is held it turns toward the cursor
 * and moves faster the farther away the cursor is; when released it glides on and slows. Its speed
 * adds shot speed to fire rate times a factor, and its lifetime is divided by fire rate.
 */
using System.Collections;
using UnityEngine;

public class FloatingProjectile : Projectile
{
    [SerializeField] private bool rotateToDirection = true;

    [SerializeField] private float turnRate = 10f;

    [SerializeField] private float fireRateShotSpeedFactor = 0.5f;

    [SerializeField] private float lifetime = 20f;

    private Coroutine deceleration;

    private IEnumerator DoLifetime(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);
        DestroyProjectile();
    }

    public override void SetStats(ShooterStatsheet stat)
    {
        base.SetStats(stat);
        // Example: lifetime 20 and fire rate 2 destroy the projectile after 10 seconds.
        StartCoroutine(DoLifetime(lifetime / stat.firerate));
    }

    IEnumerator Decelerate(float tick) {
        // Every tick scales the heading by 0.75, so four ticks at 0.25 s leave about a third of
        // its length after one second.
        while (direction.sqrMagnitude > 0f) {
            direction *= 0.75f;

            yield return new WaitForSeconds(tick);
        }
    }

    protected override void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            // Holding the mouse again cancels any slowdown.
            if (deceleration != null) {
                StopCoroutine(deceleration);
                deceleration = null;
            }

            var pointDirection = (Vector2)Cursor.position - (Vector2)transform.position;
            var pointDistance = pointDirection.magnitude;

            pointDirection.Normalize();
            // Adds a turn of turnRate per second toward the cursor, then renormalizes so only the
            // heading changes.
            direction += pointDirection * turnRate * Time.deltaTime;
            direction.Normalize();
            // Within FixedUpdate Unity reports the fixed step as deltaTime, and multiplying by the
            // cursor distance makes the projectile slow to a stop as it reaches the cursor.
            rigid.MovePosition(rigid.position + direction * Time.deltaTime * pointDistance * (shotSpeed + stat.firerate * fireRateShotSpeedFactor));
            
            if (rotateToDirection)
            {
                rigid.rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            }
            else {
                rigid.MoveRotation(rigid.rotation + rotationRate * Time.fixedDeltaTime);
            }
        }
        else {
            // Only one deceleration coroutine runs at a time; its handle is kept so it can be
            // stopped.
            if (deceleration == null) {
                deceleration = StartCoroutine(Decelerate(0.25f));
            }
            rigid.MovePosition(rigid.position + direction * Time.deltaTime * (shotSpeed + stat.firerate * fireRateShotSpeedFactor));
            rigid.MoveRotation(rigid.rotation + rotationRate * Time.fixedDeltaTime);
        }
    }
}
