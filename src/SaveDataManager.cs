/*
 * Holds user data in a serializable wrapper and moves it to and from local storage as JSON under
 * one key with Unity's JsonUtility.
 */
using UnityEngine;
using System;
using Util;

public class SaveDataManager : Util.Singleton<SaveDataManager>
{
    [Serializable]
    private class Data
    {
        public UserInfo UserData;
    }
    private Data m_Data;
    public SaveDataManager()
    {
    }
    protected override void Init()
    {
        m_Data = new Data();
        m_Data.UserData = new UserInfo();
    }

    public bool ReadData()
    {
        String Content = LocalDataManager.Instance.getStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, string.Empty);
        // Stored text that is empty or "{}" counts as no save, leaving the fresh UserInfo from
        // Init in place.
        if (Content != "{}" && !string.IsNullOrEmpty(Content))
        {
            m_Data = JsonUtility.FromJson<Data>(Content);
            return true;
        }
        else
        {
            return false;
        }
    }
    public void SaveData()
    {
        LocalDataManager.Instance.setStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, JsonUtility.ToJson(m_Data));
    }
    public UserInfo getUserInfo()
    {
        return m_Data.UserData;
    }
}
