/*
 * Persists QuestData to quests.dat with BinaryFormatter. Loading fits the quest array to
 * MAX_QUESTS entries, and any failure or a missing file falls back to Reset.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class QuestDataManager {
	public QuestData data = new QuestData();

	public static string filepath { get { return Application.persistentDataPath + "/quests.dat"; } }

	public void Reset() {
		// Replaces the array rather than clearing it, so every slot holds a new Quest, and each
		// keeps its default id QUEST.NULL and reward 0.
		data.quest = new QuestData.Quest[QuestData.MAX_QUESTS];
		for (int i = 0; i < data.quest.Length; i++) {
			data.quest[i] = new QuestData.Quest() {
				countOffset = 0,
				count = 0,
				completed = false
			};
		}

		data.unlocked = data.viewed = data.completed = false;
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as QuestData;
				data.CheckForUpdate();
			} catch (Exception ex) {
				Debug.Log("Failed to load Quests: " + ex.Message);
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
