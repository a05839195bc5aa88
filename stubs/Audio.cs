// Stand-in for Unity's AudioSource: there is no sound device here, so a play prints one line
// "[audio] <clip>" and keeps the last clip played.
using System;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public AudioClip lastPlayed;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
            Console.WriteLine("[audio] " + clip.name);
        }

        // Nothing goes on sounding after a play here, so there is nothing to stop.
        public void Stop()
        {
        }
    }
}
