using UnityEngine;
using Util;

/// <summary>
/// The first scene's script: starts the game's services, then opens the main menu once the
/// resources are loaded.
/// </summary>
public class GameLaunch : MonoBehaviour
{
    void Start()
    {
        Singleton<LoadResManager>.Instance.LoadRes();
        Singleton<ConfigDataManager>.Instance.Init();
        // The app side answers through the object named AndroidHelper.
        _ = AndroidHelper.Instance;
        GameObject net = new GameObject("NetworkMsgManager");
        net.AddComponent<NetworkMsgManager>();
        DontDestroyOnLoad(net);
    }

    void Update()
    {
        if (Singleton<LoadResManager>.Instance.m_bComplete)
        {
            Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
        }
    }
}
