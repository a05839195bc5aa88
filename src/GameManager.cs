using UnityEngine;
using Engine;
using Util;

/// <summary>
/// The run state and the game rules: score, level clear, gifts, restart and pause.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public UserInfo m_UserInfo;
    public int m_scoreNum = 0;
    public int m_bleed = 2;
    public bool m_isSave = false;
    public MainGameView m_MainGameView;

    protected override void Init()
    {
        Singleton<SaveDataManager>.Instance.ReadData();
        m_UserInfo = Singleton<SaveDataManager>.Instance.getUserInfo();
        AudioManager.m_isStop = !m_UserInfo.SoundState;
    }

    /// <summary>
    /// One point per fruit, shown in a popup at the fruit's screen position.
    /// </summary>
    public void cutFruit(int ind, Vector3 pos)
    {
        m_scoreNum++;
        if (m_scoreNum > m_UserInfo.BestScore)
        {
            m_UserInfo.BestScore = m_scoreNum;
        }
        GameObject obj = Object.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/ScoreShow"));
        obj.transform.SetParent(m_MainGameView.transform);
        obj.transform.localPosition = pos;
        obj.GetComponent<ScoreShowView>().m_Txt.text = "+1";
    }

    /// <summary>
    /// The level is cleared: the next level, one more gift drink while fewer than four, and the
    /// win screen.
    /// </summary>
    public void cutAllFruit()
    {
        m_UserInfo.Lv++;
        if (m_UserInfo.GiftNum < 4)
        {
            m_UserInfo.GiftNum++;
            m_UserInfo.GiftInd.Add(Random.Range(1, 5));
        }
        EventsMgr.Instance.DispatchEvent("Lv_Reflush", null);
        EventsMgr.Instance.DispatchEvent("Gift_Reflush", null);
        m_MainGameView.m_WinView.gameObject.SetActive(true);
    }

    public void nextGame()
    {
        m_isSave = false;
        m_bleed = 2;
        Singleton<SceneManager>.Instance.LoadSceneAsync("MainGame");
    }

    public void reStartGame()
    {
        m_scoreNum = 0;
        nextGame();
    }

    /// <summary>
    /// The level goes on after the save ad; a run is saved only once.
    /// </summary>
    public void saveGame()
    {
        m_isSave = true;
        m_bleed = 2;
        m_MainGameView.m_FaileView.gameObject.SetActive(false);
        OnResume();
    }

    public void OnPause()
    {
        Time.timeScale = 0;
    }

    public void OnResume()
    {
        Time.timeScale = 1;
    }
}
