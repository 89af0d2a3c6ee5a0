/*
 * Fires from one of two shooters, chosen by the serialized condition flag on each shot. Both
 * shooters load the same damage, hero content and level.
 */
using UnityEngine;

public class ConditionalShooterController : AIController
{
    [SerializeField] protected Shooter conditionalShooter;
    /// <summary>
    /// Serialized, and subclasses may overwrite it during Load.
    /// </summary>
    [SerializeField] protected bool condition;

    public override void Load(float playerDamage, int level)
    {
        base.Load(playerDamage, level);

        if (conditionalShooter) {
            conditionalShooter.Load(playerDamage, heroContent, level);
        }
    }

    /// <summary>
    /// Aims at the centre of the target's box collider, or one unit to the right of the given
    /// shooter when there is no target.
    /// </summary>
    void ShooterFire(Shooter shooter, GameObject target) {
        if (target) {
            shooter.Fire(target.GetComponent<BoxCollider2D>().bounds.center);
        } else {
            shooter.Fire(shooter.transform.position + Vector3.right);
        }
    }

    protected override void OnShoot(GameObject target) {
        if (condition) {
            ShooterFire(conditionalShooter, target);
        } else {
            ShooterFire(shooter, target);
        }

        if (audioSource) {
            audioSource.Play();
        }
    }
}
