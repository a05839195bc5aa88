using UnityEngine;
using Util;

/// <summary>
/// The level screen: its panels and the weapons won during the level.
/// </summary>
public class MainGameView : MonoBehaviour
{
    public WinView m_WinView;
    public Transform m_DialView;
    public FaileView m_FaileView;
    public GuidView m_GuidView;
    public Transform m_WeasponBg;

    void Start()
    {
        Singleton<GameManager>.Instance.m_MainGameView = this;
        // The tutorial runs on the first game, with play paused until it is done.
        if (Singleton<GameManager>.Instance.m_UserInfo.GuidStap == 0)
        {
            m_GuidView.showView();
            Singleton<GameManager>.Instance.OnPause();
        }
        else
        {
            Singleton<GameManager>.Instance.OnResume();
        }
    }

    public void addWeaspon()
    {
        int ind = Singleton<GameManager>.Instance.m_UserInfo.WeapsonInd;
        GameObject obj = Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Weapons/" + AppConst.WeaponPath[ind]));
        obj.transform.SetParent(m_WeasponBg);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }
}
