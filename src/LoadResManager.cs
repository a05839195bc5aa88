/*
 * Starts asset loading through AssetLoadManager and sets m_bComplete when the callback for
 * AssetsTotal.txt fires; m_bLoadRes only marks that LoadRes was called.
 */
using UnityEngine;
using DG.Tweening;
using DG;
using LitJson;
using Engine;

public class LoadResManager : Util.Singleton<LoadResManager>
{
    public bool m_bLoadRes = false;
    public bool m_bComplete = false;

    public LoadResManager()
    {
    }
    protected override void Init()
    {
    }

    public void LoadRes()
    {
        AssetLoadManager.Instance.InitAssetBundlePath();
        // LoadCsvOver is the completion callback.
        AssetLoadManager.Instance.LoadAssetData(LoadCsvOver, "AssetsTotal.txt");

        if (!m_bLoadRes)
        {
            m_bLoadRes = true;
        }
    }

    void LoadCsvOver()
    {
        m_bComplete = true;
    }
}
