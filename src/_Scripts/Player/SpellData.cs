using System;
using System.Collections.Generic;
using UnityEngine;


// Use this data as reference to what is currently in the save data
[Serializable]
public class SpellData {
	public List<SPELL> equippedSpells = new List<SPELL>();
	public int[] spellList = new int[(int)SPELL.Null];
	public bool[] spellUnlocked = new bool[(int)SPELL.Null];

	// Add new variables here, at the bottom
	public void SoftReset() {
		for (int i = 0; i < equippedSpells.Count; i++) {
			equippedSpells[i] = SPELL.Null;
		}
		for (int i = 0; i < (int)SPELL.Null; i++) {
			// Every third spell index (0, 3, 6, ...) starts at level 1, the rest at 0.
			spellList[i] = i % 3 == 0 ? 1 : 0;
		}
	}
	public void Reset() {
		equippedSpells.Clear();
		equippedSpells.Add(SPELL.Null);
		for (int i = 0; i < (int)SPELL.Null; i++) {
			spellList[i] = i % 3 == 0 ? 1 : 0;
			spellUnlocked[i] = false;
		} spellUnlocked[(int)SPELL.Orion] = true;
	}
	public void Update() {
	}

	public int GetSpellLevel(SPELL id) {
		return spellList[(int)id];
	}
}
