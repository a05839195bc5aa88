using UnityEngine;
using Engine;
using UnityEngine.UI;

/// <summary>
/// Shows GiftNum out of 4, the count WinView needs before the gift claim.
/// </summary>
public class GiftView : MonoBehaviour {

    public Text m_Txt;

    // Use this for initialization
    void Start () {
        Reflush(null);
        InitEventListener();
    }
	
	// Update is called once per frame
	void Update () {
	}

    private void OnDestroy()
    {
        // Detaching here stops events from reaching a destroyed view.
        RemoveEventListener();
    }

    public void Reflush(object data)
    {
        m_Txt.text = Util.Singleton<GameManager>.Instance.m_UserInfo.GiftNum+"/4";
    }

    /// <summary>
    /// 初始化事件监听池
    /// </summary>
    public void InitEventListener()
    {
        EventsMgr.Instance.AttachEvent("Gift_Reflush", Reflush);
    }

    /// <summary>
    /// 移除事件监听池
    /// </summary>
    private void RemoveEventListener()
    {
        EventsMgr.Instance.DetachEvent("Gift_Reflush", Reflush);
    }
}
