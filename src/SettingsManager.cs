/*
 * Holds the user settings as a serializable singleton. Constructing one makes it the current
 * Instance, and SaveLoadData writes it to a file and reads it back.
 */
using UnityEngine;
using System;
using SmartLocalization;
[Serializable]
public class SettingsManager
{
    public static SettingsManager Instance;
    public string languageCode;
    public float musicVolume = 1.0f;
    public float soundVolume = 1.0f;
    public int controls;
    public float sensitivityControlsGyro = 2.0f;
    public float sensitivityControlsBtn = 3.0f;
    public int units;
    public SettingsManager()
    {
        Instance = this;
    }
}
