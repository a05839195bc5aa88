/*
 * Keeps a key-to-file-name table for JSON data and turns a text asset under FileData into a typed
 * list with LitJson. Init must run before getJsonFile; until then the table is null, the lookup
 * throws, and null is returned.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Util;

public class ConfigDataManager : Singleton<ConfigDataManager>
{
    private Dictionary<string, string> JsonFileName;

    public ConfigDataManager()
    {
    }
    public void Init()
    {
        JsonFileName = new Dictionary<string, string>();
        JsonFileName.Add("Craft", "Craft");
        JsonFileName.Add("Materials", "Materials");
        JsonFileName.Add("AdventurersTalks", "AdventurersTalks");
        JsonFileName.Add("QuestArea", "QuestArea");
    }
    public string getJsonFile(string key)
    {
        try
        {
            // A missing key throws KeyNotFoundException, which is caught here, so the result is
            // null.
            return JsonFileName[key];
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    public void LoadData()
    {
        
    }
    public List<T> LoadJson<T>(string fileName)
    {
        TextAsset dataJson = ResourcesLoad.Load("FileData/" + fileName, typeof(TextAsset)) as TextAsset;
        string json = dataJson.text;
        // Empty asset text gives null rather than an empty list.
        if (json.Length > 0)
            return JsonMapper.ToObject<List<T>>(json);
        else
            return null;
    }
}
