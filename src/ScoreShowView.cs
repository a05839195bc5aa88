using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ScoreShowView : MonoBehaviour {

    public Text m_Txt;

    // Use this for initialization
    void Start () {
        // After 0.2 s it rises 50 units and fades out over 1 s, then destroys itself at 1.2 s.
        Sequence s = DOTween.Sequence();
        s.Insert(0.2f, transform.DOLocalMoveY(transform.localPosition.y + 50, 1f));
        s.Insert(0.2f,m_Txt.DOFade(0,1f));
        s.AppendCallback(showEnd);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void showEnd() {
        transform.SetParent(null);
        Destroy(gameObject);
    }
}
