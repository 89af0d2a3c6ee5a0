/*
 * Builds a stage from its number. The wave count grows with the stage, WaveGenerator splits a mob
 * total into per-wave lists of layout pools, and EnemyGenerator gives each wave one enemy prefab.
 * Initialize fills these lists and pre-sizes each enemy's pool; SpawnWave reads them by wave
 * index, so Initialize must run first. GetGold and GetTotalHealth rebuild the same data for any
 * stage number without touching the stored lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageGenerator : Stage
{
	[SerializeField] private EnemyGenerator enemyGen;
	private List<GameObject> enemy;

	[SerializeField] private float stageDuration = 60f;
	[SerializeField] private int waveCount = 6;
	[SerializeField] private float wavePerStage = 0.02f;
	[SerializeField] private WaveGenerator waveGen;
	private List<List<WavePool>> wave;

	public override void Initialize()
	{
		base.Initialize();

		// This local shadows the field, which stays the base count before stage scaling.
		int waveCount = GetWaveCount(StageManager.GetStageNo());
		wave = waveGen.GetWavePool(StageManager.GetStageNo(), waveCount);
		enemy = enemyGen.GetEnemyList(StageManager.GetStageNo(), waveCount);
		// Waves are spread evenly across stageDuration: 60 seconds over 6 waves gives 10 seconds
		// each.
		timeBetweenWaves = stageDuration / waveCount;

		for (int i = 0; i < waveCount; i++)
		{
			int mobCount = 0;
			// Each GetCount call picks its own random layout from the pool, so the reserved number
			// can differ from the layout SpawnWave later draws.
			for (int j = 0; j < wave[i].Count; j++)
				mobCount += wave[i][j].GetCount();

			// Reserves pool instances for this wave's enemy type ahead of spawning.
			EnemyPool.GetPool(enemy[i].GetComponent<EnemyContent>().id).Prepare(mobCount);
		}
	}

	public int GetWaveCount(int stageNo)
	{
		// Adds one wave per 1/wavePerStage stages, truncated: stage 100 with 0.02 gives 6 + 2 = 8.
		return waveCount + (int)(stageNo * wavePerStage);
	}

	protected override int GetWaveCount()
	{
		return GetWaveCount(StageManager.GetStageNo());
	}

	protected override void SpawnWave(int waveNo)
	{
		EnemyPool.ID poolID = enemy[waveNo].GetComponent<EnemyContent>().id;
		// With several pools, layouts are placed side by side. Each is shifted right by the summed
		// widths of those before it.
		if (wave[waveNo].Count > 1)
		{
			Vector3 offset = Vector3.zero;
			for (int i = 0; i < wave[waveNo].Count; i++)
			{
				StageWave cluster = wave[waveNo][i].GetWave();
				EnemyPool.Instantiate(cluster, poolID, offset);
				offset += Vector3.right * cluster.GetWidth();
			}
		}
		else
		{
			EnemyPool.Instantiate(wave[waveNo][0].GetWave(), poolID);
		}

		EnemyPool.PlayBattlecry(poolID);
    }

	public override int GetGold(int stageNo)
	{
		int gold = 0;
		List<List<WavePool>> wave = waveGen.GetWavePool(stageNo, GetWaveCount(stageNo));
		List<GameObject> enemy = enemyGen.GetEnemyList(stageNo, GetWaveCount(stageNo));

		// Gold is the sum, over each wave, of every layout's size times that wave's enemy gold at
		// this stage.
		for (int i = 0; i < wave.Count; i++)
		{
			for (int j = 0; j < wave[i].Count; j++)
			{
				gold += wave[i][j].GetCount() * enemy[i].GetComponent<EnemyBase>().GetGold(stageNo);
			}
		}

		return gold;
	}

	public override int GetTotalHealth(int stageNo)
	{
		int health = 0;
		int[] wave = waveGen.GetWaveMobCount(stageNo, GetWaveCount(stageNo));
		List<GameObject> enemy = enemyGen.GetEnemyList(stageNo, GetWaveCount(stageNo));

		for (int i = 0; i < wave.Length; i++)
		{
			// Health multiplies the planned mob count per wave, not a layout size, by that wave's
			// enemy health.
			health += wave[i] * enemy[i].GetComponent<EnemyBase>().GetTotalHealth(stageNo);
		}

		return health;
	}
}
