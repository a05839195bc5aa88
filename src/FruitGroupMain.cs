/*
 * Counts cuts from the fruit groups that report to it. At start it adds one of five rotation
 * behaviours chosen by m_rotateInd, and any other value adds none.
 */
using UnityEngine;
using Util;

public class FruitGroupMain : MonoBehaviour
{
    public int  m_fruitCutNum = 0;
    public int  m_fruitMax = 7;
    public int  m_rotateInd = 1;
    // Start is called before the first frame update
    void Start()
    {
        if (m_rotateInd == 1)
        {
            gameObject.AddComponent(typeof(Ani_Rotate_fg1));
        }
        else if (m_rotateInd == 2)
        {
            gameObject.AddComponent(typeof(Ani_Rotate_fg2));
        }
        else if (m_rotateInd == 3)
        {
            gameObject.AddComponent(typeof(Ani_Rotate_fg3));
        }
        else if (m_rotateInd == 4)
        {
            gameObject.AddComponent(typeof(Ani_Rotate_fg4));
        }
        else if (m_rotateInd == 5)
        {
            gameObject.AddComponent(typeof(Ani_Rotate_fg5));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void cutFruit()
    {
        m_fruitCutNum++; 
        // With m_fruitMax at 7, cuts one to six each call addWeaspon and the seventh calls
        // cutAllFruit; the count never resets here, so any later cut calls cutAllFruit again.
        if (m_fruitCutNum >= m_fruitMax)
        {
            Singleton<GameManager>.Instance.cutAllFruit();
        }
        else
        {
            Singleton<GameManager>.Instance.m_MainGameView.addWeaspon();
        }
    }

}
