/*
 * Fills the level-won panel from the saved gift progress. Start pulses all four slot backgrounds,
 * shows Next below four gifts or the claim button at four, and loads one drink sprite per
 * collected gift. It reveals the newest slot half a second later through showCupEffect, then
 * writes the level text and saves the data. Next and Back both request ad "2" with empty callbacks
 * and go on at once, while the claim button swaps this panel for the dial panel through
 * GameManager's MainGameView.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WinView : MonoBehaviour {

    /// <summary>
    /// Slot backgrounds in order. With GiftNum n, slots 1 to n-1 are shown at once and slot n after
    /// the delay.
    /// </summary>
    public GameObject m_giftBg1;
    public GameObject m_giftBg2;
    public GameObject m_giftBg3;
    public GameObject m_giftBg4;

    /// <summary>
    /// Gift images for each slot, filled from GiftInd in the same order.
    /// </summary>
    public Image m_giftObj1;
    public Image m_giftObj2;
    public Image m_giftObj3;
    public Image m_giftObj4;

    public Text m_LvTxt;
    public Text m_giftTxt;

    public Button m_nextBtn;
    public Button m_getGiftBtn;
    // Use this for initialization
    void Start () {
        StartWinCartoon();
        // GiftNum 0 to 3 shows Next, and 4 or more shows the claim button instead.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum < 4)
        {
            m_getGiftBtn.gameObject.SetActive(false);
            m_nextBtn.gameObject.SetActive(true);
        }
        else
        {
            m_getGiftBtn.gameObject.SetActive(true);
            m_nextBtn.gameObject.SetActive(false);
        }
        // GiftNum 0, or any value above 4, matches no branch, so no sprite is set and no slot is
        // shown.
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 1)
        {
            // Sprite names are 10000 plus the gift index, so a GiftInd[0] of 3 loads
            // Texture/object_drink/10003.
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 2)
        {
            // For GiftNum 2, slot 1 is shown here and slot 2 is left to showCupEffect.
            m_giftBg1.gameObject.SetActive(true);
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
            m_giftObj2.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[1]));
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 3)
        {
            m_giftBg1.gameObject.SetActive(true);
            m_giftBg2.gameObject.SetActive(true);
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
            m_giftObj2.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[1]));
            m_giftObj3.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[2]));
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 4)
        {
            m_giftBg1.gameObject.SetActive(true);
            m_giftBg2.gameObject.SetActive(true);
            m_giftBg3.gameObject.SetActive(true);
            m_giftObj1.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[0]));
            m_giftObj2.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[1]));
            m_giftObj3.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[2]));
            m_giftObj4.sprite = ResourcesLoad.Load<Sprite>("Texture/object_drink/" + (10000 + Util.Singleton<GameManager>.Instance.m_UserInfo.GiftInd[3]));
        }

        // Delayed by 0.5 s so the newest slot appears after the earlier ones.
        Invoke("showCupEffect",0.5f);
        // Shows Lv minus one, so Lv 5 reads as level 4 finished.
        m_LvTxt.text = "第"+(Util.Singleton<GameManager>.Instance.m_UserInfo.Lv-1)+"关完成！";
        Util.Singleton<SaveDataManager>.Instance.SaveData();
    }

    void showCupEffect()
    {
        if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 1)
        {
            m_giftBg1.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 2)
        {
            m_giftBg2.gameObject.SetActive(true);
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 3)
        {
            m_giftBg3.gameObject.SetActive(true);
           
        }
        else if (Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum == 4)
        {
            m_giftBg4.gameObject.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ClickNext()
    {
        // The callbacks are empty and nextGame runs right after ShowAd returns, without waiting
        // for the ad's outcome.
        ControlsBase<AdControl>.Instance.ShowAd("2", () => { }, () => { });
        Util.Singleton<GameManager>.Instance.nextGame();
    }

    public void ClickBack()
    {
        ControlsBase<AdControl>.Instance.ShowAd("2", () => { }, () => { });
        Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
    }

    public void ClickGetGift()
    {
        // Hides this panel and shows the dial panel through the references held on GameManager's
        // MainGameView.
        Util.Singleton<GameManager>.Instance.m_MainGameView.m_WinView.gameObject.SetActive(false);
        Util.Singleton<GameManager>.Instance.m_MainGameView.m_DialView.gameObject.SetActive(true);
    }


    public void StartWinCartoon()
    {
        // Each sequence scales a slot to 1.05 on x and y over 0.2 s and back over 0.2 s. That 0.4
        // s cycle repeats without end through SetLoops(-1), and it is started for all four slots,
        // including those not yet shown.
        Sequence s = DOTween.Sequence();
        s.Append(m_giftBg1.transform.DOScale(new Vector3(1.05f,1.05f,1f), 0.2f));
        s.Append(m_giftBg1.transform.DOScale(Vector3.one, 0.2f));
        s.SetLoops(-1);

        Sequence s2 = DOTween.Sequence();
        s2.Append(m_giftBg2.transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.2f));
        s2.Append(m_giftBg2.transform.DOScale(Vector3.one, 0.2f));
        s2.SetLoops(-1);

        Sequence s3 = DOTween.Sequence();
        s3.Append(m_giftBg3.transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.2f));
        s3.Append(m_giftBg3.transform.DOScale(Vector3.one, 0.2f));
        s3.SetLoops(-1);

        Sequence s4 = DOTween.Sequence();
        s4.Append(m_giftBg4.transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.2f));
        s4.Append(m_giftBg4.transform.DOScale(Vector3.one, 0.2f));
        s4.SetLoops(-1);

    }

}
