/*
 * Keeps StatData in memory and saves it with BinaryFormatter to stat.dat in the persistent data
 * folder. Load reads the file when it exists. If reading throws, or the file is absent, the data
 * is reset to defaults, and a missing file is first created empty.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class StatDataManager
{
    public StatData data = new StatData();

    public static string filepath
    {
        get { return Application.persistentDataPath + "/stat.dat"; }
    }

    public void Reset()
    {
        data.Reset();
    }

	public void Update()
	{
		data.Update();
    }

    public void Load()
    {
		if (File.Exists(filepath))
		{
			BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
			FileStream file = File.OpenRead(filepath);

			try
			{
				data = bf.Deserialize(file) as StatData;
                Update();
            }
			catch (Exception e)
			{
				Debug.Log("Failed to load Stats: " + e.Message);
				Reset();
			}

			file.Close();
		}
		else
		{
			// Dispose closes the new empty file at once, so no open handle is left on it when Save
			// later opens the path.
			File.Create(filepath).Dispose();
            Reset();
        }
	}

    public void Save()
    {
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Open(filepath, FileMode.Create);

        bf.Serialize(file, data);
        file.Close();
    }
}
