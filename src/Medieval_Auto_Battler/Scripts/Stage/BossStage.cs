/*
 * A single-wave stage that spawns one StageWave of the configured enemy and plays its battlecry.
 * Gold and total health are the per-enemy values times the wave's count.
 */
using UnityEngine;

public class BossStage : Stage
{
    [SerializeField] private StageWave wave;

    [SerializeField] private GameObject enemy;

    protected override int GetWaveCount()
    {
        return 1;
    }
    protected override void SpawnWave(int waveNo)
    {
        EnemyPool.ID enemyID = enemy.GetComponent<EnemyContent>().id;
        EnemyPool.Instantiate(wave, enemyID);
        EnemyPool.PlayBattlecry(enemyID);
    }

    public override int GetGold(int stageNo)
    {
        // E.g. a count of 3 at 50 gold each gives 150.
        return wave.GetCount() * enemy.GetComponent<EnemyBase>().GetGold(stageNo);
    }
    public override int GetTotalHealth(int stageNo)
    {
        return wave.GetCount() * enemy.GetComponent<EnemyBase>().GetTotalHealth(stageNo);
    }
}
