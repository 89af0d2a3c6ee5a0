/*
 * Defines the lifetime statistics record and persists it to statistic.dat. Reset sets the counters
 * to zero, except maxStage and cumulativeStage which start at 1, and stamps idleStartTime with the
 * current time. After a load, Update fills in an idle start that was never set.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Use this data as reference to what is currently in the save data
[Serializable]
public class StatisticData {
	public DateTime idleStartTime;

	public int idleStages;
	
	public int questsCompleted;
	public int prestigeCount;

	public int maxStage, cumulativeStage;

	public int shotsFired, shotsCrit, shotsLanded;
	public int spellsCasted, damageDealt, mobsKilled, bossesKilled;
	public int statsUpgraded;

	// Add new variables here, at the bottom
}

public class StatisticDataManager {
	public StatisticData data = new StatisticData();

	public static string filepath { get { return Application.persistentDataPath + "/statistic.dat"; } }

	public void Reset() {
		data.idleStartTime = DateTime.Now;

		data.idleStages = 0;

		data.questsCompleted = 0;
		data.prestigeCount = 0;

		// Stages count from 1, which matches the starting value of ResourceData.stage.
		data.maxStage = 1; data.cumulativeStage = 1;

		data.shotsFired = 0; data.shotsCrit = 0; data.shotsLanded = 0;
		data.spellsCasted = 0; data.damageDealt = 0; data.mobsKilled = 0; data.bossesKilled = 0;
		data.statsUpgraded = 0;
	}
	public void Update() {
		// An idleStartTime left at its default DateTime.MinValue is moved to 24 hours before now.
		if (data.idleStartTime == DateTime.MinValue) {
			data.idleStartTime = DateTime.Now.AddDays(-1);
		}
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as StatisticData;
				Update();
			} catch (Exception ex) {
				Debug.Log("Failed to load Statistics: " + ex.Message);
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
