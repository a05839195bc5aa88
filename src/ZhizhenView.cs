using DG.Tweening;
using UnityEngine;
using Engine;

public class ZhizhenView : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each trigger hit tilts the pointer to -10 degrees and back within 0.2 s.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Sequence s = DOTween.Sequence();
        s.Append(transform.DORotate(new Vector3(0f, 0f, -10f), 0.1f));
        s.Append(transform.DORotate(Vector3.zero, 0.1f));
    }
}
