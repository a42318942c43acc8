/*
 * Stores the player name, a completion flag and the sound level as JSON in playerInfo.dat under
 * Application.persistentDataPath. Start creates a default dataInfo and then loads the file. Other
 * code edits dataInfo and calls Save, which copies those three fields into a fresh object and
 * overwrites the file.
 */
using System;
using System.IO;
using UnityEngine;

public class SaveManager : SingletonMonoBehaviour<SaveManager>
{
    public PlayerData_Storage dataInfo;

    // Start is called before the first frame update
    void Start()
    {
        dataInfo = new PlayerData_Storage();
        Load();
    }

    public void Save()
    {
        PlayerData_Storage data = new PlayerData_Storage();
        
        data.playerName = dataInfo.playerName;
        data.hasCompletedOnce = dataInfo.hasCompletedOnce;
        data.soundLevel = dataInfo.soundLevel;

        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
    }

    public void Load()
    {
        if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat");
            PlayerData_Storage data;
            try
            {
                // Malformed JSON throws ArgumentException here. That case and a null result both
                // return early, leaving dataInfo at its defaults, such as a sound level of 0.5.
                data = JsonUtility.FromJson<PlayerData_Storage>(json);
            }
            catch(ArgumentException)
            {
                return;
            }
            if(data == null) return;
            
            dataInfo.playerName = data.playerName;
            dataInfo.hasCompletedOnce = data.hasCompletedOnce;
            dataInfo.soundLevel = data.soundLevel;

            // The stored level reaches the audio sources only when a file was read; with no file,
            // SoundManager keeps its own volumes.
            SoundManager.Instance.SetSoundLevel(dataInfo.soundLevel);
        }
    }
}

[Serializable]
public class PlayerData_Storage
{
    public string playerName = "";
    public bool hasCompletedOnce = false;
    public float soundLevel = 0.5f;
}
