/*
 * Stands in for the engine's audio: clips are named placeholders, and each play prints
 * "[sound] CLIPNAME" (a stop of a playing source "[stop] CLIPNAME") through Engine.Out in place of
 * the device's sound.
 */
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        bool _playing;

        // A disabled source, or one on an inactive object, plays nothing.
        public void Play()
        {
            if (clip == null || !enabled || !gameObject.activeInHierarchy) return;
            Engine.Out("[sound] " + clip.name);
            _playing = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !enabled || !gameObject.activeInHierarchy) return;
            Engine.Out("[sound] " + clip.name);
        }

        public void Stop()
        {
            if (_playing && clip != null) Engine.Out("[stop] " + clip.name);
            _playing = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
