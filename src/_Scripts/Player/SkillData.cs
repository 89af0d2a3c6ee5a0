using System;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class SkillsData {
	public SkillData[] skill = new SkillData[18];
	public SkillsData() {
		for (int i = 0; i < skill.Length; i++) {
			skill[i] = new SkillData();
		}
	}
	/// <summary>
	/// Saves are resized to 18 skills, and any null slot gets a new SkillData at level 0.
	/// </summary>
	public void CheckForUpdate() {
		if (skill.Length != 18) { Array.Resize(ref skill, 18); }
		for (int i = 0; i < skill.Length; i++) {
			if (skill[i] == null)
				skill[i] = new SkillData();
		}
	}
	public int GetLevel(SKILL id) {
		return skill[(int)id].level;
	}
}

[Serializable]
public class SkillData {
	public int level;
}
