/*
 * Projectile that flies at a constant shotSpeed and, while the left mouse button is held, bends
 * its heading toward the cursor each frame; it removes itself after a lifetime shortened by a
 * higher fire rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomingProjectile : Projectile
{
    [SerializeField]
    private float homingRate = 1;

    [SerializeField]
    private float lifetime = 20;

    IEnumerator DoLifetime(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);

        DestroyProjectile();
    }

    public override void SetStats(ShooterStatsheet stat)
    {
        base.SetStats(stat);

        // Lifetime is divided by fire rate; e.g. lifetime 20 and firerate 2 give 10 s.
        StartCoroutine(DoLifetime(lifetime / stat.firerate));
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector2 dir = Cursor.position - transform.position;
            dir.Normalize();

            // Renormalising keeps speed fixed at shotSpeed, while homingRate sets how fast the
            // heading turns.
            direction += dir * (homingRate * Time.deltaTime);
            direction.Normalize();
        }
    }

    protected override void FixedUpdate()
    {
        rigid.MovePosition(rigid.position + direction * (Time.fixedDeltaTime * shotSpeed));
        rigid.MoveRotation(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
    }
}
