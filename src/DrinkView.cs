using UnityEngine;
using Spine.Unity;
using Util;

public class DrinkView : MonoBehaviour
{
    public SkeletonAnimation m_SkeletonAnimation;
    public int    m_drinkInd = 1;
    // Start is called before the first frame update
    void Start()
    {
        // The sprite name is 10000 plus the index, so index 1 loads "10001"; a missing sprite
        // throws on .texture.
        Texture2D png = Resources.Load<Sprite>("Texture/object_drink/" + (10000 + m_drinkInd)).texture;
        SkeletonAnimationDressup.CreateRegionAttachmentByTexture(m_SkeletonAnimation.skeleton.FindSlot("10001"), png);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
