/*
 * Drives the end-of-round panel: ShowView fills in the score, best score and level from
 * GameManager, sometimes shows an ad, and then offers either a timed save-or-skip choice or the
 * restart button, depending on GameManager.m_isSave. The save choice stays on screen for five
 * seconds while m_saveEf drains. After that, showSaveEfEnd swaps it for restart, and ClickSkip
 * does the same swap at once. The Click methods are button handlers that pass the action on to
 * SceneManager, GameManager or AdControl.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Util;

public class FaileView : MonoBehaviour
{
    public Text m_corsNum;
    public Text m_corsMaxNum;
    public Text m_Lv;
    public Transform m_lookDiamondBtn;
    public Transform m_shareBtn;
    public Transform m_TopBtn;
    public Transform m_SaveBtn;
    public Transform m_SkipBtn;
    public Transform m_restartBtn;
    public Image     m_saveEf;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    void OnDestroy()
    {
      

    }
    public void ShowView()
    {
        // Random.value lies in 0..1, so this gives 0..10 and values 0 to 6 show the ad: 0.65 gives
        // 6 and shows it, while 0.7 gives 7 and does not, so about seven rounds in ten get an ad.
        int showAdRandom = (int)(Random.value * 10);
        if (showAdRandom <= 6)
        {
            ControlsBase<AdControl>.Instance.ShowAd("4", delegate () { }, delegate () { });
        }
        m_lookDiamondBtn.gameObject.SetActive(false);
        m_shareBtn.gameObject.SetActive(false);
        m_TopBtn.gameObject.SetActive(false);
        m_corsNum.text = Singleton<GameManager>.Instance.m_scoreNum + string.Empty;
        m_corsMaxNum.text = "历史最高分数： " + Singleton<GameManager>.Instance.m_UserInfo.BestScore;
        m_Lv.text = "等级 " + Singleton<GameManager>.Instance.m_UserInfo.Lv;
        // Only when no save has been used yet are save and skip offered; the diamond, share and
        // top buttons stay hidden in both branches.
        if (Singleton<GameManager>.Instance.m_isSave == false)
        {
            m_SaveBtn.gameObject.SetActive(true);
            m_SkipBtn.gameObject.SetActive(true);

            m_lookDiamondBtn.gameObject.SetActive(false);
            m_shareBtn.gameObject.SetActive(false);
            m_TopBtn.gameObject.SetActive(false);
            m_restartBtn.gameObject.SetActive(false);
            // The five-second Invoke and the five-second fill tween run together, so the ring
            // empties just as the save choice is withdrawn; the Invoke still fires after a skip
            // and sets the same button state again.
            Invoke("showSaveEfEnd", 5);
            m_saveEf.fillAmount = 1;
            m_saveEf.DOFillAmount(0, 5);
        }
        else
        {
            m_SaveBtn.gameObject.SetActive(false);
            m_SkipBtn.gameObject.SetActive(false);

            m_lookDiamondBtn.gameObject.SetActive(false);
            m_shareBtn.gameObject.SetActive(false);
            m_TopBtn.gameObject.SetActive(false);
            m_restartBtn.gameObject.SetActive(true);
        }
        
    }
    void showSaveEfEnd()
    {
        m_SaveBtn.gameObject.SetActive(false);
        m_SkipBtn.gameObject.SetActive(false);

        m_lookDiamondBtn.gameObject.SetActive(false);
        m_shareBtn.gameObject.SetActive(false);
        m_TopBtn.gameObject.SetActive(false);
        m_restartBtn.gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void ClickHome()
    {
        Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
    }
    public void ClickRestart()
    {
        Singleton<GameManager>.Instance.reStartGame();
    }

    /// <summary>
    /// Starts the ad and calls saveGame straight away; both callbacks are empty, so saving does not
    /// wait for the ad to finish.
    /// </summary>
    public void ClickSaveGame()
    {
        ControlsBase<AdControl>.Instance.ShowAd("6", delegate () { }, delegate () { });
        Singleton<GameManager>.Instance.saveGame();
    }
    public void ClickSkip()
    {
        m_SaveBtn.gameObject.SetActive(false);
        m_SkipBtn.gameObject.SetActive(false);

        m_lookDiamondBtn.gameObject.SetActive(false);
        m_shareBtn.gameObject.SetActive(false);
        m_TopBtn.gameObject.SetActive(false);
        m_restartBtn.gameObject.SetActive(true);
    }
    public void ClickShare()
    {
    }

    public void ClickAdGift()
    {
    }
    public void ClickTop()
    {
    }

}
