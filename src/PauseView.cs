/*
 * Confirmation panel. No hides m_pauseView, while Yes quits the application when m_ind is 1 and
 * loads MainMenu for any other value, each after the click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : MonoBehaviour {

    public Transform m_pauseView;
    public int m_ind;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ClickNo() {
        AudioManager.PlayEffectAudio("button_click", false, false);
        m_pauseView.gameObject.SetActive(false);
    }

    public void ClickYes() {
        AudioManager.PlayEffectAudio("button_click", false, false);
        if (m_ind == 1) {
            Application.Quit();
        }
        else{
            Util.Singleton<SceneManager>.Instance.LoadSceneAsync("MainMenu");
        }
    }
}
