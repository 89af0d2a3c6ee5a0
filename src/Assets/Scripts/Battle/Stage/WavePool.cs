/*
 * Holds alternative wave layouts and returns a random one; GetCount draws its own separate pick.
 */
using System.Collections.Generic;
using UnityEngine;

public class WavePool : MonoBehaviour
{
	[SerializeField] private List<StageWave> waves = new List<StageWave>();

	public StageWave GetWave()
    {
		return waves[Random.Range(0, waves.Count)];
    }
	public int GetCount()
	{
		return GetWave().GetCount();
	}
}
