/*
 * Damages each entering enemy and pulls it toward the trigger's center.
 */
using UnityEngine;

public class TornadoAoETrigger : SpellTrigger
{
    [SerializeField] private float pullRate = 1f;

    protected override void OnHitEnemy(EnemyBase enemy)
    {
        if (DamageEnemy(enemy, damage * enemy.GetDamageMultiplier()) == true)
        {
            enemy.OnHitEffect(StatusEffectColor.onHit);
        }

        Vector3 direction = this.transform.position - enemy.transform.position;
        // Scaling by Vector2.one zeroes z, so the pull stays in the 2D plane, and its strength is
        // the distance times pullRate.
        direction = Vector3.Scale(direction, Vector2.one);

        enemy.OnSpellKnockback(direction * pullRate, 0f);

        base.OnHitEnemy(enemy);
    }
}
