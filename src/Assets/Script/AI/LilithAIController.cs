/*
 * Turns the hero into one that hits every qualifying enemy at once. BeginShoot only sets the
 * trigger without a target lookup, and Shoot fires at each object tagged Enemy on layer 10.
 */
using UnityEngine;

public class LilithAIController : AIController
{
    protected override void BeginShoot()
    {
        OnBeginShoot();
    }

    protected override void OnShoot(GameObject target) {
        // Uses the shooter overload that takes the enemy object itself.
        shooter.Fire(target);

        if (audioSource) {
            audioSource.Play();
        }
    }

    protected override void Shoot()
    {
        // Only active objects are returned, so enemies that are already disabled are never hit.
        var enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (var enemy in enemies)
        {
            if (enemy.layer == 10) {
                OnShoot(enemy);
            }
        }
    }
}
