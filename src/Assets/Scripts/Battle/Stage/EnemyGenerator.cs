/*
 * Picks one enemy prefab per wave from the entries unlocked by the stage number, giving the same
 * picks for the same stage.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyGenerator
{
	[System.Serializable]
	public struct Enemy
    {
		public int stage;
		public GameObject prefab;
    }

	[SerializeField] private Enemy[] enemy = new Enemy[1];

	private List<Enemy> GetEnemy(int stageNo)
	{
		List<Enemy> list = new List<Enemy>(enemy.Length);
		for (int i = 0; i < enemy.Length; i++)
		{
			// An entry becomes available from its own stage onward.
			if (stageNo >= enemy[i].stage)
				list.Add(enemy[i]);
		}
		return list;
	}

	public List<GameObject> GetEnemyList(int stageNo, int waveCount)
	{
		List<Enemy> enemy = GetEnemy(stageNo);
		List<GameObject> enemyList = new List<GameObject>(waveCount);

		// When the last eligible entry's stage equals stageNo, that entry fills the first wave, so
		// an enemy introduced at this stage appears at once. At least one entry must be eligible,
		// since the list is indexed without a check.
		if (enemy[enemy.Count - 1].stage == stageNo)
			enemyList.Add(enemy[enemy.Count - 1].prefab);

		// Seeding Unity's shared generator with the stage number repeats the picks for a given
		// stage. It also resets the sequence for any Random calls made after this one.
		Random.InitState(stageNo);
		for (int i = enemyList.Count; i < waveCount; i++)
		{
			enemyList.Add(enemy[Random.Range(0, enemy.Count)].prefab);
		}

		return enemyList;
	}
}
