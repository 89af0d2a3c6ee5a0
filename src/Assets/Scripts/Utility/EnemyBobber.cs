using UnityEngine; 
 
/// <summary>
/// Bobs at a rate scaled by the enemy's slow percentage, so slowed enemies bob more slowly.
/// </summary>
public class EnemyBobber : Bobber 
{ 
    [SerializeField] private EnemyBase enemy; 
 
    protected override void UpdateElapsedTime() => elapsedTime += Time.deltaTime * bobRate * enemy.GetSlowPercent(); 
} 
