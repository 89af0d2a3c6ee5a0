using System;
using System.Collections.Generic;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class HeroesData {
	public static int NUM_SLOTS = 6;
	public List<int> equippedHeroes = new List<int>();
	public Dictionary<int, HeroData> heroList = new Dictionary<int, HeroData>();
	/// <summary>
	/// Slot 0 starts as -1 (empty) and the other slots as -2 (null). HeroDataManager.Reset repeats
	/// this layout.
	/// </summary>
	public HeroesData() {
		equippedHeroes.Clear();
		for (int i = 0; i < NUM_SLOTS; i++) {
			equippedHeroes.Add(-2); // null
		}
		equippedHeroes[0] = -1; // empty
	}
	// Add new variables here, at the bottom
}

[Serializable]
public class HeroData {
	public int level;
	public bool isNew = false;
	public DateTime dateFound;
}
