using UnityEngine;

/// <summary>
/// Has no fields or logic, so attaching it adds no behaviour.
/// </summary>
public class ExitView : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

   
}
