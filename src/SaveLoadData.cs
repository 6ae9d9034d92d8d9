/*
 * Saves and loads five singleton objects, for chapters, purchases, cars, quality and settings,
 * each in its own file under the persistent data path, using BinaryFormatter. Each Save method
 * overwrites its file with the current Instance. Each Load method replaces the Instance with the
 * file's contents when the file exists and otherwise leaves it as it is. The Save and Load methods
 * of a pair must use the same file name.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public static class SaveLoadData
{
    public static void SaveChaters()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates an existing file, so each save fully replaces the earlier data.
        FileStream file = File.Create(Application.persistentDataPath + "/chaptersTrafficData.wl");
        // BinaryFormatter writes the whole object graph reachable from the instance, so the type
        // and the fields it keeps must be serializable.
        bf.Serialize(file, Chapters.Instance);
        file.Close();
        
    }

    public static void SavePurchaser()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/purchaserData.wl");
        bf.Serialize(file, GamePurchaseManager.Instance);
        file.Close();
    }
    public static void SaveCar()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/carData.wl");
        bf.Serialize(file, CarManager.Instance);
        file.Close();
    }
    
    public static void SaveQuality()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/qualityData.wl");
        bf.Serialize(file, QualityManager.Instance);
        file.Close();
    }
    public static void SaveSettings()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/settingsDataV2.wl");
        bf.Serialize(file, SettingsManager.Instance);
        file.Close();
    }
    
    //Load

    public static void LoadChapters()
    {
        if (File.Exists(Application.persistentDataPath + "/chaptersTrafficData.wl"))
        {
            
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/chaptersTrafficData.wl", FileMode.Open);
            // Only the static reference is replaced, so any code still holding the old instance
            // keeps reading the old object.
            Chapters.Instance = (Chapters)bf.Deserialize(file);
            file.Close();

            Debug.Log("Load chapters");
        }
    }
    public static void LoadPurchaser()
    {
        if (File.Exists(Application.persistentDataPath + "/purchaserData.wl"))
        {
            
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/purchaserData.wl", FileMode.Open);
            GamePurchaseManager.Instance = (GamePurchaseManager)bf.Deserialize(file);
            file.Close();

            Debug.Log("Load LoadPurchaser");
        }
    }
    public static void LoadCar()
    {
        if (File.Exists(Application.persistentDataPath + "/carData.wl"))
        {
            
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/carData.wl", FileMode.Open);
            CarManager.Instance = (CarManager)bf.Deserialize(file);
            file.Close();

            Debug.Log("Load car");
        }
    }
    public static void LoadQuality()
    {
        if (File.Exists(Application.persistentDataPath + "/qualityData.wl"))
        {
            
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/qualityData.wl", FileMode.Open);
            QualityManager.Instance = (QualityManager)bf.Deserialize(file);
            file.Close();

            Debug.Log("Load quality");
        }
    }
    /// <summary>
    /// Returns true only when saved settings were read from the file.
    /// </summary>
    public static bool LoadSettings()
    {
        if (File.Exists(Application.persistentDataPath + "/settingsDataV2.wl"))
        {
             BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/settingsDataV2.wl", FileMode.Open);
            // BinaryFormatter does not run the SettingsManager constructor when it deserializes,
            // which is why Instance is set here explicitly.
            SettingsManager.Instance = (SettingsManager)bf.Deserialize(file);
            file.Close();
            
            Debug.Log("Load settings");
            return true;
        }
        else
        {
            // With no file yet, the current values are written out, so later runs take the load
            // path.
            SaveSettings();
            return false;    
        }
         
    }

}
