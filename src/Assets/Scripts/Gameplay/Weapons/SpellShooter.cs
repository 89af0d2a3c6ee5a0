/*
 * Shooter that spawns its projectile at its own position pushed to z −100, rotated to the aim
 * angle, without passing stats or direction to it.
 */
using UnityEngine;

public class SpellShooter : Shooter
{
    private Vector3 position = Vector3.zero;

    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        position.Set(transform.position.x, transform.position.y, -100);
        return projectilePool.Instantiate(position, Quaternion.AngleAxis(angle, Vector3.forward));
    }
}
