/*
 * Wraps ResourceData with file persistence in resource.dat and delegates Reset and the post-load
 * Update to the data object. It can also serialize the current data to a byte array without
 * touching the file.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class ResourceDataManager {
	public ResourceData data = new ResourceData();

	public static string filepath { get { return Application.persistentDataPath + "/resource.dat"; } }

	public void Reset() {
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
				data = bf.Deserialize(fs) as ResourceData;
				Update();
			} catch (Exception ex) {
				Debug.Log("Failed to load Resources: " + ex.Message);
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
	/// <summary>
	/// Produces the same BinaryFormatter bytes that Save writes, held in memory for callers that
	/// need the data without a file.
	/// </summary>
	public byte[] ToBytes() {
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		bf.Serialize(ms, data);
		return ms.ToArray();
	}
}
