using UnityEngine;

public class EnemyDeathSpawnState : EnemyDeathState
{
    [SerializeField] private EnemyPool.ID spawnID = EnemyPool.ID.Null; // Can be set to null
    [SerializeField] private float spawnChance = 0.333f; // Chance to spawn an enemy instead of dropping a pickup

    protected override void OnDeathEnter()
    {
        anim.SetTrigger("Death");
        OnDeathAudio();

        // A pickup drops with probability 1 - spawnChance. Otherwise an enemy spawns, or nothing
        // when spawnID is Null.
        if (Random.Range(0.0f, 1.0f) > spawnChance)
        {
            GoldManager.GeneratePickup(transform.position, pickupType, GetPickup(StageManager.GetStageNo()));
        }
        else
        {
            if (spawnID != EnemyPool.ID.Null)
                EnemyPool.Instantiate(spawnID, transform.position);
        }
    }
}
