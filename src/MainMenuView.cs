/*
 * Drives the main menu. Start shows the gift count, picks the background from UiBgInd and builds
 * the selected weapon model under m_WeasponBg. The Main_Menu_Reflush event rebuilds that model
 * whenever it fires, and the listener is detached in OnDestroy. Escape closes the system panel
 * first, then the shop panel, and only with neither open hands back to Android before showing the
 * pause panel. Showing and hiding the menu resumes and pauses the GameManager, and a press or the
 * start button resets the round and loads MainGame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Engine;
using UnityEngine.EventSystems;
using Spine.Unity;

/// <summary>
/// 主菜单
/// </summary>
public class MainMenuView : MonoBehaviour, IPointerDownHandler
{
    public Transform m_sysView;
    public Transform m_shopView;
    public Transform m_pauseView;

    public Text m_Gift;
    public Image m_GgImage;

    public static bool m_isShopGift = true;

    public Transform m_WeasponBg;
    private GameObject m_WeasponObj;

    public SkeletonAnimation m_CpuskeletonAnimation;
    // Use this for initialization

    private int m_bgViewInd;

    void Start ()
    {
        m_Gift.text = Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum+"/4";
        m_bgViewInd = Util.Singleton<GameManager>.Instance.m_UserInfo.UiBgInd;
        // UiBgInd 0 shows background_1 and any other value shows background, matching the two
        // states ClickBgCg writes.
        if (m_bgViewInd == 0)
        {
            m_GgImage.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/background_1");
        }
        else
        {
            m_GgImage.sprite = ResourcesLoad.Load<Sprite>("Texture/Ui/HD/background");
        }
        Reflush(null);
        InitEventListener();
        // Reset to true each time the menu starts.
        m_isShopGift = true;
    }

    public void Reflush(object data)
    {
        // The old model is unparented before Destroy because Destroy only takes effect at the end
        // of the frame, so the new model is at once the only child of m_WeasponBg.
        if(m_WeasponObj != null)
        {
            m_WeasponObj.transform.SetParent(null);
            Destroy(m_WeasponObj);
        }
        // WeapsonInd must be a valid index into AppConst.WeaponPath or the lookup fails.
        int ind = Util.Singleton<GameManager>.Instance.m_UserInfo.WeapsonInd;
        GameObject obj = GameObject.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weapons/"+ AppConst.WeaponPath[ind]));
        obj.transform.SetParent(m_WeasponBg);
        // Zero position and unit scale place the model at the origin of m_WeasponBg at the
        // parent's scale.
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        m_WeasponObj = obj;
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_sysView.gameObject.activeSelf)
            {
                m_sysView.gameObject.SetActive(false);
            }else if(m_shopView.gameObject.activeSelf)
            {
                m_shopView.gameObject.SetActive(false);
            }
            else
            {
                // Both callbacks open the pause panel, so it appears whichever one AndroidControl
                // invokes.
                ControlsBase<AndroidControl>.Instance.CallAndroidFunc("doback", string.Empty, () => {
                    m_pauseView.gameObject.SetActive(true);
                }, () => {
                    m_pauseView.gameObject.SetActive(true);
                });
            }
           
        }
        
    }
    private void OnDestroy()
    {
        RemoveEventListener();
    }
    void OnDisable()
    {
        Util.Singleton<GameManager>.Instance.OnPause();
    }
    /// <summary>
    /// OnEnable runs before Start, so the GameManager resumes as soon as the menu becomes active.
    /// </summary>
    void OnEnable()
    {
        Util.Singleton<GameManager>.Instance.OnResume();
    }

    public void ClickCus()
    {
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_shopView.gameObject.SetActive(true);
    }

    public void ClickStart()
    {
        AudioManager.PlayEffectAudio("button_click", false, false);
        // Every round starts with m_bleed at 2 and a score of 0.
        Util.Singleton<GameManager>.Instance.m_bleed = 2;
        Util.Singleton<GameManager>.Instance.m_scoreNum = 0;
        Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainGame");
    }

    public void ClickSys()
    {
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_sysView.gameObject.SetActive(true);
    }
    //背景切换
    public void ClickBgCg() {
        AudioManager.PlayEffectAudio("button_click", false, false);
        // Toggles the background and stores the choice in UiBgInd.
        if (m_bgViewInd == 0)
        {
            m_bgViewInd = 1;
            m_GgImage.sprite = Resources.Load<Sprite>("Texture/Ui/HD/background");
            Util.Singleton<GameManager>.Instance.m_UserInfo.UiBgInd = 1;
        }
        else
        {
            m_bgViewInd = 0;
            m_GgImage.sprite = Resources.Load<Sprite>("Texture/Ui/HD/background_1");
            Util.Singleton<GameManager>.Instance.m_UserInfo.UiBgInd = 0;
        }

    }

    /// <summary>
    /// 初始化事件监听池
    /// </summary>
    public void InitEventListener()
    {
        EventsMgr.Instance.AttachEvent("Main_Menu_Reflush", Reflush);
    }
    /// <summary>
    /// 移除事件监听池
    /// </summary>
    private void RemoveEventListener()
    {
        EventsMgr.Instance.DetachEvent("Main_Menu_Reflush", Reflush);
    }

    private void OnClick(BaseEventData pointData)
    {
        ClickStart();
    }

    /// <summary>
    /// 鼠标按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Any pointer press on this object starts the game, the same as the start button.
        ClickStart();
    }
}
