using UnityEngine;
using System;
using System.IO;

public static class LocalData
{
    public static UserData data;
    /// <summary>
    /// On iPhone the data is also kept in memory, and once it holds a save, Load reads from there
    /// instead of the file.
    /// </summary>
    public static void Save(UserData saveData)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            data = saveData;
        }
        File.WriteAllText(Application.persistentDataPath + "/userData.gd", JsonUtility.ToJson(saveData));
    }

    /// <summary>
    /// A missing or unparseable file produces fresh defaults, which are written to disk at once.
    /// </summary>
    public static UserData Load()
    {
        if(Application.platform == RuntimePlatform.IPhonePlayer && LocalData.data != null)
        {
            return LocalData.data;
        }

        if (File.Exists(Application.persistentDataPath + "/userData.gd"))
        {
            UserData saveData = null;
            try
            {
                saveData = JsonUtility.FromJson<UserData>(File.ReadAllText(Application.persistentDataPath + "/userData.gd"));
            }
            catch (ArgumentException)
            {
            }
            // Malformed JSON is swallowed above, so a corrupt file is treated as if no save
            // existed.
            if (saveData != null) return saveData;
        }

        UserData data = new UserData()
        {
            Coins = 0,
            HighestWonLevel = 0,
            AdCd = 0
        };
        Save(data);
        return data;
    }
}
