/*
 * Gives each spell projectile the shooter's damage and knockback through its travelling knockback
 * trigger.
 */
using UnityEngine;

public class ElaineShooter : SpellShooter
{
    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        var obj = base.GenerateProjectile(direction, angle);
        obj.GetComponent<TravellingKnockbackTrigger>().SetDamage(stats.damage);
        obj.GetComponent<TravellingKnockbackTrigger>().SetKnockback(stats.knockback);
        return obj;
    }
}
