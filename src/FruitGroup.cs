/*
 * Spawns the fruit prefab for m_fruitInd under this object and relays that fruit's cut up to
 * FruitGroupMain.
 */
using UnityEngine;
using Util;

public class FruitGroup : MonoBehaviour
{
    public FruitGroupMain m_FruitGroupMain;
    public int m_fruitInd = 1;

    /// <summary>
    /// Per-kind scale indexed by m_fruitInd - 1, so m_fruitInd must be 1 to 7; for example, 5 gives
    /// 1.2 on x and y, while z stays 1.
    /// </summary>
    public static  float[] FruitScale = new float[] { 0.6f,0.6f,0.9f,0.4f,1.2f,0.5f,0.85f };
    // Start is called before the first frame update
    void Start()
    {
        GameObject view = Instantiate(ResourcesLoad.Load<GameObject>("Prefab/FruitData/f" + m_fruitInd));
        view.transform.SetParent(transform);
        view.transform.localPosition = Vector3.zero;
        view.transform.localScale = new Vector3(FruitScale[m_fruitInd - 1], FruitScale[m_fruitInd - 1], 1);
        view.GetComponent<FruitDataView>().m_FruitGroup = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void cutFruit()
    {
        m_FruitGroupMain.cutFruit();
    }
    
}
