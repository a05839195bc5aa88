using UnityEngine;
using Engine;
using UnityEngine.UI;

/// <summary>
/// Shows Lv with its label. It refreshes on Start and on every Lv_Reflush event.
/// </summary>
public class LvView : MonoBehaviour {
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
        m_Txt.text = "等级:" + Util.Singleton<GameManager>.Instance.m_UserInfo.Lv + "";
    }

    /// <summary>
    /// 初始化事件监听池
    /// </summary>
    public void InitEventListener()
    {
        EventsMgr.Instance.AttachEvent("Lv_Reflush", Reflush);
    }

    /// <summary>
    /// 移除事件监听池
    /// </summary>
    private void RemoveEventListener()
    {
        EventsMgr.Instance.DetachEvent("Lv_Reflush", Reflush);
    }
}
