using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class StatData {
	public int[] statLevel = new int[8];
	public bool[] statUnlocked = new bool[8];

	public void SoftReset() {
		for (int i = 0; i < 8; i++) { statLevel[i] = 0; }
	}
	public void Reset() {
		for (int i = 0; i < 8; i++) { statLevel[i] = 0; statUnlocked[i] = false; }
		statUnlocked[(int)STAT.Damage] = true;
		statUnlocked[(int)STAT.FireRate] = true;
	}
	public void Update() {
		if (statUnlocked == null) {
			statUnlocked = new bool[8];
			for (int i = 0; i < 8; i++) { statUnlocked[i] = false; }
			statUnlocked[(int)STAT.Damage] = true;
			statUnlocked[(int)STAT.FireRate] = true;
		}
	}
}
