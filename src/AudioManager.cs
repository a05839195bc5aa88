using UnityEngine;

/// <summary>
/// Plays the sound effects under Audio/ on one source that outlives the scenes.
/// </summary>
public class AudioManager
{
    /// <summary>
    /// True while sound is switched off.
    /// </summary>
    public static bool m_isStop = false;
    private static AudioSource m_source;

    public static void PlayEffectAudio(string name, bool isLoop = false, bool isStopLast = false)
    {
        if (m_isStop)
        {
            return;
        }
        if (m_source == null)
        {
            GameObject obj = new GameObject("AudioManager");
            m_source = obj.AddComponent<AudioSource>();
            Object.DontDestroyOnLoad(obj);
        }
        if (isStopLast)
        {
            m_source.Stop();
        }
        AudioClip clip = ResourcesLoad.Load<AudioClip>("Audio/" + name);
        m_source.loop = isLoop;
        if (isLoop)
        {
            m_source.clip = clip;
            m_source.Play();
        }
        else
        {
            m_source.PlayOneShot(clip);
        }
    }
}
