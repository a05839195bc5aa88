/*
 * Wraps Unity's scene loader under the same class name, so the engine type must be fully qualified
 * here; Init sets SceneTag to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Util;

public class SceneManager : Singleton<SceneManager>
{
    private int m_SceneTag;
    public SceneManager()
    {
    }
    public int SceneTag
    {
        get { return m_SceneTag; }
    }

    protected override void Init()
    {
        m_SceneTag = 0;
    }


    public AsyncOperation LoadSceneAsync(string sceneName)
    {
        return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
    }
}
