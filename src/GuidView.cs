/*
 * Steps through the tutorial pages in m_guidBg, one page per clickDone, then hides itself, marks
 * the guide done in the user info and resumes the game.
 */
using UnityEngine;
using Util;

public class GuidView : MonoBehaviour
{
    public Transform[]    m_guidBg;
    public int            m_guidInd = 0;
    public int            m_guidMax = 3;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void showView()
    {
        transform.gameObject.SetActive(true);
        m_guidInd = 0;
        m_guidBg[m_guidInd].gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public  void clickDone()
    {
        nextGuid();
    }
    void nextGuid()
    {
        m_guidInd++;
        // With m_guidMax at 3, the first two clicks show pages 1 and 2 and the third closes the
        // guide; m_guidBg needs at least m_guidMax entries.
        if(m_guidInd >= m_guidMax)
        {
            transform.gameObject.SetActive(false);
            Singleton<GameManager>.Instance.m_UserInfo.GuidStap = 1;
            Singleton<GameManager>.Instance.OnResume();
        }
        else
        {
            m_guidBg[m_guidInd - 1].gameObject.SetActive(false);
            m_guidBg[m_guidInd].gameObject.SetActive(true);
        }
    }

}
