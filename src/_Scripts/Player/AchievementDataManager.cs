/*
 * Keeps achievement progress and its unlock flag, persisted to achievements.dat with
 * BinaryFormatter. Load deserializes through SaveFileBinder and fixes the array length, or falls
 * back to Reset when the file is missing or unreadable. Save overwrites the whole file with the
 * current object.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class AchievementData {
	public int[] achievement = new int[14];
	public bool unlocked = false;
	// Add new variables here, at the bottom
	public void CheckForUpdate() {
		// Resize keeps existing values and pads with zeros, so a 10-entry array from an older save
		// grows to 14 with slots 10 to 13 at 0, and a longer one is cut to 14.
		if (achievement.Length != 14) { Array.Resize(ref achievement, 14); }
	}
}

public class AchievementDataManager {
	public AchievementData data = new AchievementData();

	public static string filepath { get { return Application.persistentDataPath + "/achievements.dat"; } }

	public void Reset() {
		data.CheckForUpdate();

		for (int i = 0; i < data.achievement.Length; i++) {
			data.achievement[i] = 0;
		}
		data.unlocked = false;
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as AchievementData;
				data.CheckForUpdate();
			} catch (Exception ex) {
				Debug.Log("Failed to load Achievements: " + ex.Message);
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
