/*
 * Stores a level and an unlocked flag for each STAT, with arrays sized by STAT.Null. SoftReset
 * clears the levels but keeps the unlocks. Reset also relocks everything except Damage and
 * FireRate, and Update rebuilds the unlock array with those same two defaults when a loaded save
 * lacks it.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class StatData {
	public int[] statLevel = new int[(int)STAT.Null];
	public bool[] statUnlocked = new bool[(int)STAT.Null];

	public void SoftReset() {
		for (int i = 0; i < (int)STAT.Null; i++) { statLevel[i] = 0; }
	}
	public void Reset() {
		for (int i = 0; i < (int)STAT.Null; i++) { statLevel[i] = 0; statUnlocked[i] = false; }
		statUnlocked[(int)STAT.Damage] = true;
		statUnlocked[(int)STAT.FireRate] = true;
	}
	public void Update() {
		if (statUnlocked == null) {
			statUnlocked = new bool[(int)STAT.Null];
			for (int i = 0; i < (int)STAT.Null; i++) { statUnlocked[i] = false; }
			statUnlocked[(int)STAT.Damage] = true;
			statUnlocked[(int)STAT.FireRate] = true;
		}
	}
}
