/*
 * Persists SkillsData to skill.dat with BinaryFormatter. After loading, CheckForUpdate fits the
 * array to 18 entries and fills null slots, so Reset and the level lookups can index every slot.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SkillDataManager {
	public SkillsData data = new SkillsData();

	public static string filepath { get { return Application.persistentDataPath + "/skill.dat"; } }

	public void Reset() {
		// Zeroes the levels in place rather than replacing the objects, which relies on every slot
		// already holding a SkillData.
		for (int i = 0; i < data.skill.Length; i++) {
			data.skill[i].level = 0;
		}
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as SkillsData;
				data.CheckForUpdate();
			} catch (Exception ex) {
				Debug.Log("Failed to load Skills: " + ex.Message);
				Reset();
			}
			fs.Close();
		} else {
			File.Create(filepath).Dispose();
			Reset();
		}
	}
	public void Save() {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream fs = File.Open(filepath, FileMode.Create);
		bf.Serialize(fs, data);
		fs.Close();
	}
}
