/*
 * Turns a stage number into per-wave mob counts, then into lists of layout pools whose sizes add
 * up to those counts. GetWaveMobCount splits the total. The private GetWavePool maps each count
 * onto configured pools, halving it until every piece has a pool.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WaveGenerator
{
	/// <summary>
	/// Entry i holds layouts for a mob count of i + 1; empty entries force a split.
	/// </summary>
	[SerializeField] private WavePool[] wavePool = new WavePool[1];

	[SerializeField] private int mobCount = 5;
	[SerializeField] private float mobsPerStage = 5.0f;

	public int[] GetWaveMobCount(int stageNo, int waveCount)
	{
		int totalMobs = GetMobCount(stageNo);
		int[] waveMobCounts = new int[waveCount];

		// First Pass
		int remainingMobs = totalMobs;
		int maxCount;
		// Even split by integer division; waveCount must be above zero.
		for (int i = 0; i < waveCount; i++)
		{
			waveMobCounts[i] = totalMobs / waveCount;
			remainingMobs -= waveMobCounts[i];
		}

		// Second Pass
		maxCount = waveCount / 2;
		// The remainder goes to every other wave, starting from the last, so later waves get the
		// extras. With 10 mobs over 6 waves the first pass gives 1 each and leaves 4; waves 5, 3
		// and 1 then get 2, 1 and 1, giving 1, 2, 1, 2, 1, 3.
		for (int i = waveCount - 1; i >= 0; i -= 2)
		{
			if (remainingMobs <= 0)
				break;

			if (remainingMobs > maxCount)
			{
				int extraMobs = Mathf.Min(remainingMobs / maxCount + 1, remainingMobs);
				waveMobCounts[i] += extraMobs;
				remainingMobs -= extraMobs;
			}
			else
			{
				waveMobCounts[i] += 1;
				remainingMobs -= 1;
			}

			maxCount--;
		}

		return waveMobCounts;
	}

	private List<WavePool> GetWavePool(int count)
	{
		// A wave with zero mobs gets null instead of a list.
		if (count == 0)
			return null;

		List<WavePool> wavePool = new List<WavePool>(1);
		if (this.wavePool.Length >= count && this.wavePool[count - 1] != null)
		{
			wavePool.Add(this.wavePool[count - 1]);
		}
		else if (count % 2 == 0)
		{
			List<WavePool> split1 = GetWavePool(count / 2);
			wavePool.AddRange(split1);
			wavePool.AddRange(split1);
		}
		else
		{
			// An odd count splits into floor and ceiling halves: 7, with pools configured for 1 to
			// 4, becomes the pools for 3 and 4.
			List<WavePool> split1 = GetWavePool(count / 2);
			List<WavePool> split2 = GetWavePool(count / 2 + 1);

			wavePool.AddRange(split1);
			wavePool.AddRange(split2);
		}

		return wavePool;
	}

	public List<List<WavePool>> GetWavePool(int stageNo, int waveCount)
	{
		int[] waveCounts = GetWaveMobCount(stageNo, waveCount);
		List<List<WavePool>> wavePools = new List<List<WavePool>>(waveCount);

		for (int i = 0; i < waveCounts.Length; i++)
			wavePools.Add(GetWavePool(waveCounts[i]));

		return wavePools;
    }

	public int GetMobCount(int stageNo)
	{
		// The total grows per stage, truncated: 5 + (int)(3 * 5.0) = 20 at stage 3.
		return mobCount + (int)(stageNo * mobsPerStage);
	}
}
