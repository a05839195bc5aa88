using UnityEngine;
using UnityEngine.UI;
using Engine;

/// <summary>
/// Shows Gold. It refreshes on Start and on every Coin_Reflush event.
/// </summary>
public class CoinView : MonoBehaviour {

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
        m_Txt.text = Util.Singleton<GameManager>.Instance.m_UserInfo.Gold + "";
    }

    /// <summary>
    /// 初始化事件监听池
    /// </summary>
    public void InitEventListener()
    {
        EventsMgr.Instance.AttachEvent("Coin_Reflush", Reflush);
    }

    /// <summary>
    /// 移除事件监听池
    /// </summary>
    private void RemoveEventListener()
    {
        EventsMgr.Instance.DetachEvent("Coin_Reflush", Reflush);
    }
}
