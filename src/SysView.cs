/*
 * Sound on/off switch for the system panel. Start only mirrors the saved SoundState in the label
 * and knob, while ClickSound flips the local flag, AudioManager.m_isStop and the saved SoundState
 * together.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SysView : MonoBehaviour {

    public Transform m_sysView;


    public Transform m_SoundLogo;
    public Text m_SoundTxt;
    public bool m_isSound = true;

    // Use this for initialization
    void Start () {
        m_isSound = Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState;
        if (m_isSound)
        {
            m_SoundTxt.alignment = TextAnchor.MiddleLeft;
            m_SoundTxt.text = "开";
            // On means a left-aligned "开" with the knob at x 35, and off means a right-aligned "关"
            // at x -35. The 0.03 s move here snaps into place, while a click animates over 0.3 s.
            m_SoundLogo.DOLocalMoveX(35, 0.03f);
        }
        else
        {
            m_SoundTxt.alignment = TextAnchor.MiddleRight;
            m_SoundTxt.text = "关";
            m_SoundLogo.DOLocalMoveX(-35, 0.03f);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ClickBack() {
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_sysView.gameObject.SetActive(false);
    }
    /// <summary>
    /// 音效设置
    /// </summary>
    public void ClickSound() {
        if (m_isSound)
        {
            m_isSound = false;
            m_SoundTxt.alignment = TextAnchor.MiddleRight;
            m_SoundTxt.text = "关";
            m_SoundLogo.DOLocalMoveX(-35, 0.3f);
            // m_isStop is true exactly while sound is switched off.
            AudioManager.m_isStop = true;
            Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState = false;
        }
        else
        {
            AudioManager.m_isStop = false;
            m_isSound = true;
            m_SoundTxt.alignment = TextAnchor.MiddleLeft;
            m_SoundTxt.text = "开";
            m_SoundLogo.DOLocalMoveX(35, 0.3f);
            Util.Singleton<GameManager>.Instance.m_UserInfo.SoundState = true;
        }
       
    }
}
