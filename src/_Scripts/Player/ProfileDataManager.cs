/*
 * Persists ProfileData to profile.dat with BinaryFormatter. After a successful load, Update copies
 * the Review PlayerPrefs value into reviewPrompt, so when that key exists PlayerPrefs takes
 * precedence over the saved flag.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ProfileDataManager {
    public ProfileData data = new ProfileData();

    public static string filepath { get { return Application.persistentDataPath + "/profile.dat"; } }

    /// <summary>
    /// Leaves data untouched, so a missing or unreadable file keeps whatever ProfileData the
    /// manager already held, such as the default created with it.
    /// </summary>
    public void Reset() {
    }
    public void Update() {
        if (PlayerPrefs.HasKey("Review")) {
            // Any positive stored value counts as prompted, and 0 or a negative value clears the
            // flag.
            data.reviewPrompt = PlayerPrefs.GetInt("Review") > 0;
        }
    }
    public void Load() {
        if (File.Exists(filepath)) {
            BinaryFormatter bf = new BinaryFormatter { Binder = new SaveFileBinder() };
            FileStream fs = File.OpenRead(filepath);
            try {
                data = bf.Deserialize(fs) as ProfileData;
                Update();
            } catch (Exception ex) {
                Debug.Log("Failed to load Profile: " + ex.Message);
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
