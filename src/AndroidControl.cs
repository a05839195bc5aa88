/*
 * Sends a named call with one string argument to the current Android activity and keeps the
 * success and failure callbacks. The app's answer arrives later as CompleteCallback, SkipCallback
 * or ErrorCallback, each running the kept callback.
 */
using System;
using UnityEngine;

/// <summary>
/// Calls the app side; its answer comes back through AndroidHelper to the callbacks kept here.
/// </summary>
public class AndroidControl : ControlsBase<AndroidControl>
{
    private Action m_success;
    private Action m_fail;

    public void CallAndroidFunc(string func, string param, Action success, Action fail)
    {
        // Only the latest pair is kept, so a second call made before the first answer replaces its
        // callbacks.
        m_success = success;
        m_fail = fail;
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call(func, param);
    }

    public void CompleteCallback()
    {
        if (m_success != null)
        {
            m_success();
        }
    }

    public void SkipCallback()
    {
        if (m_fail != null)
        {
            m_fail();
        }
    }

    public void ErrorCallback()
    {
        if (m_fail != null)
        {
            m_fail();
        }
    }
}
