/*
 * Delays each knockback by how far the enemy sits below topY, so lower enemies are hit later.
 * Enemies that died while waiting are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GaleKnockbackTrigger : TravellingKnockbackTrigger
{
    [SerializeField]
    float topY = 3.5f;
    [SerializeField]
    float delayScale = 0.1f;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Stops delayed hit from persisting to the next enemy.
        StopAllCoroutines();
    }

    protected override void OnHitEnemyResponse(EnemyBase enemy)
    {
        // With topY 3.5, an enemy at y 1.5 and a scale of 0.1, the delay is 0.2 seconds; enemies
        // above topY get no delay.
        StartCoroutine(DelayedHit(enemy, Mathf.Max(0, (topY - enemy.transform.position.y) * delayScale)));
    }

    IEnumerator DelayedHit(EnemyBase enemy, float delay)
    {
        yield return new WaitForSeconds(delay);
        
        if (!enemy.IsDead())
            base.OnHitEnemyResponse(enemy);
    }
}
