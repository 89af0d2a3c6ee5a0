/*
 * Splits a hero's shots between two shooters, so that every alternateCount-th shot comes from the
 * alternate one. Both shooters load the same damage, hero content and level.
 */
using UnityEngine;

public class AlternateShooterController : AIController
{
    [SerializeField] protected Shooter alternateShooter;
    [SerializeField] private int alternateCount = 2;
    private int alternateCounter = 1;

    public override void Load(float playerDamage, int level) {
        base.Load(playerDamage, level);
        
        if (alternateShooter) {
            alternateShooter.Load(playerDamage, heroContent, level);
        }

        // The stat is rounded to the nearest whole number: 2.6 becomes 3, so with the counter
        // starting at 1, shots 3, 6, 9 use the alternate shooter.
        alternateCount = (int)(heroContent.GetStat("alternate_proj", level) + 0.5f);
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
        if (alternateCounter % alternateCount == 0) {
            ShooterFire(alternateShooter, target);
        } else {
            ShooterFire(shooter, target);
        }

        alternateCounter++;

        if (audioSource) {
            audioSource.Play();
        }
    }
}
