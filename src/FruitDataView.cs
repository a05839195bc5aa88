/*
 * Handles one fruit being hit: on its first trigger contact it reports the cut and its screen
 * position to GameManager and plays the sound for its fruit kind. It then destroys itself and
 * tells its FruitGroup, which passes the count up to FruitGroupMain.
 */
using UnityEngine;
using Util;

public class FruitDataView : MonoBehaviour
{
    FruitDataMudels m_Datas;
    public FruitGroup m_FruitGroup;
    bool m_isCut;
    public int  m_ind = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        // Destroy only takes effect at the end of the frame, so this flag stops a second collider
        // in the same frame from counting the fruit twice.
        if (m_isCut)
        {
            return;
        }
        m_isCut = true;
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        Singleton<GameManager>.Instance.cutFruit(m_ind, pos);

        if (m_ind == 1)
        {
            AudioManager.PlayEffectAudio("ev_hit_apple");
        }else  if (m_ind == 2)
        {
            AudioManager.PlayEffectAudio("ev_hit_kiwi");
        }
        else if (m_ind == 3)
        {
            AudioManager.PlayEffectAudio("ev_hit_lemon");
        }
        else if (m_ind == 4)
        {
            AudioManager.PlayEffectAudio("ev_hit_orange");
        }
        else if (m_ind == 5)
        {
            AudioManager.PlayEffectAudio("ev_hit_pineapple");
        }
        else if (m_ind == 6)
        {
            AudioManager.PlayEffectAudio("ev_hit_slo_mo");
        }
        else if (m_ind == 7)
        {
            AudioManager.PlayEffectAudio("ev_hit_watermelon");
        }
        
        transform.SetParent(null);
        Destroy(transform.gameObject);
        m_FruitGroup.cutFruit();
    }
}
