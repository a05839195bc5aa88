using System;

/// <summary>
/// Shows the app's ads by id.
/// </summary>
public class AdControl : ControlsBase<AdControl>
{
    public void ShowAd(string id, Action success, Action fail)
    {
        ControlsBase<AndroidControl>.Instance.CallAndroidFunc("showAd", id, success, fail);
    }
}
