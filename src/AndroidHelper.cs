/*
 * Relays three ad outcomes (complete, skip and error) to the matching methods of the shared
 * AndroidControl instance, keeping no state of its own.
 */
using UnityEngine;

public class AndroidHelper : ViewBase<AndroidHelper> {


    void Start(){
    }


    // Update is called once per frame
    void Update () {
	
	}

    public void AdCompleteCallback() {
        ControlsBase<AndroidControl>.Instance.CompleteCallback();
    }

    public void AdSkipCallback() {
        ControlsBase<AndroidControl>.Instance.SkipCallback();
    }

    public void AdErrorCallback() {
        ControlsBase<AndroidControl>.Instance.ErrorCallback();
    }
}
