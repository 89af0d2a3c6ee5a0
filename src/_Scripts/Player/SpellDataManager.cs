/*
 * Persists SpellData (equipped spells, levels and unlocks) to spell.dat and delegates Reset and
 * the post-load Update to the data object. SpellData.Update is empty, so a loaded save is used as
 * read.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SpellDataManager {
	public SpellData data = new SpellData();

	public static string filepath { get { return Application.persistentDataPath + "/spell.dat"; } }

	public void Reset() {
		// SpellData.Reset leaves one Null equipped entry, sets level 1 for every index divisible
		// by 3 and unlocks only Orion.
		data.Reset();
	}
	public void Update() {
		data.Update();
	}
	public void Load() {
		if (File.Exists(filepath)) {
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream fs = File.OpenRead(filepath);
			try {
				data = bf.Deserialize(fs) as SpellData;
				Update();
			} catch (Exception ex) {
				Debug.Log("Failed to load Spells: " + ex.Message);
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
