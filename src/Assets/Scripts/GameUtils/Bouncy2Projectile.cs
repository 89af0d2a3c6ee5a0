/*
 * Overrides both collision handlers of BouncyProjectile but only forwards them to the base
 * behaviour.
 */
using UnityEngine;

public class Bouncy2Projectile : BouncyProjectile
{
    protected override void OnEnemyCollision(EnemyBase enemy)
    {
        base.OnEnemyCollision(enemy);
    }

    protected override void OnOrbitalCollision(Orbital orbital)
    {
        base.OnOrbitalCollision(orbital);
    }
}
