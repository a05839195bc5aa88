using UnityEngine;

/// <summary>
/// Keeps strings on the device through PlayerPrefs.
/// </summary>
public class LocalDataManager : Util.Singleton<LocalDataManager>
{
    public string getStringValue(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void setStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
