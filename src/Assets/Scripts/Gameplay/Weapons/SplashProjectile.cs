/*
 * Projectile that triggers its splash after each direct enemy hit. When not piercing, it stays in
 * the scene marked destroyed until ProjectileSplash removes it.
 */
using UnityEngine;

public class SplashProjectile : Projectile
{
    [SerializeField]
    private ProjectileSplash splash;

    protected override void OnEnemyCollision(EnemyBase enemy)
    {
        base.OnEnemyCollision(enemy);
        splash.OnSplash(enemy);
    }

    protected override void OnEnemyCollisionDestroyProjectile()
    {
        if (piercing > 0)
        {
            piercingDmgMultiplier *= piercing;
        }
        else
        {
            // Marking it destroyed stops further direct hits while the splash area keeps working.
            destroyed = true;
        }
    }
}
