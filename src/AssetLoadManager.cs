using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Reads the asset list in StreamingAssets.
    /// </summary>
    public class AssetLoadManager : Util.Singleton<AssetLoadManager>
    {
        private string m_assetBundlePath;
        public List<string> m_assetList = new List<string>();

        public void InitAssetBundlePath()
        {
            m_assetBundlePath = Application.streamingAssetsPath;
        }

        /// <summary>
        /// Keeps the list's entries, one a line, then calls back.
        /// </summary>
        public void LoadAssetData(Action callback, string fileName)
        {
            m_assetList.Clear();
            foreach (string line in File.ReadAllLines(Path.Combine(m_assetBundlePath, fileName)))
            {
                if (line.Trim().Length > 0)
                {
                    m_assetList.Add(line.Trim());
                }
            }
            callback();
        }
    }
}
