using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only the content text. This class has no logic.
/// </summary>
public class RewardDialogView : ViewBase<RewardDialogView> {

    public Text m_Content;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
