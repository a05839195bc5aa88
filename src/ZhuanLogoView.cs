using UnityEngine;
using DG.Tweening;
using Engine;

public class ZhuanLogoView : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The trigger handler takes no action when a collider enters.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
    }
}
