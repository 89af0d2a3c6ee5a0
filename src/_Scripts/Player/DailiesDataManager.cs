/*
 * Loads and saves DailiesData in dailies.dat with BinaryFormatter, with no length or version
 * fix-up after deserializing, and resets to defaults when the file is missing or unreadable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class DailiesDataManager {
	public DailiesData data = new DailiesData();

	public static string filepath { get { return Application.persistentDataPath + "/dailies.dat"; } }

	/// <summary>
	/// A full reset also clears the attendance unlock and streak, which OnDailyReset alone leaves
	/// untouched, and then schedules the next reset from the current time.
	/// </summary>
	public void Reset() {
		data.attendanceUnlocked = false;
		data.attendanceStreak = 0;
		data.OnDailyReset();
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as DailiesData;
			} catch (Exception ex) {
				Debug.Log("Failed to load Dailies: " + ex.Message);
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
