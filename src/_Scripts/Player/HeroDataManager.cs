/*
 * Persists HeroesData, the equipped-slot list and the owned heroes keyed by id, to hero.dat with
 * BinaryFormatter, resetting to defaults when the file is missing or unreadable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class HeroDataManager {
	public HeroesData data = new HeroesData();

	public static string filepath { get { return Application.persistentDataPath + "/hero.dat"; } }

	public void Reset() {
		// Rebuilds the list rather than overwriting entries, so it ends with exactly NUM_SLOTS
		// entries: slot 0 holds -1 and the rest hold -2, as in the HeroesData constructor.
		data.equippedHeroes.Clear();
		for (int i = 0; i < HeroesData.NUM_SLOTS; i++) {
			data.equippedHeroes.Add(-2); // null
		}
		data.equippedHeroes[0] = -1; // empty
		data.heroList.Clear();
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as HeroesData;
			} catch (Exception ex) {
				Debug.Log("Failed to load Heroes: " + ex.Message);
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
