// A plain stand-in for the Unity engine (not Unity's code): sound is recorded as heard, light is a value.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 0.5f;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        float playingUntil = -1;

        /// <summary>True while a started clip has not run its length.</summary>
        public bool isPlaying => Time.time < playingUntil;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip is null) return;
            if (Time.time + clip.length > playingUntil) playingUntil = Time.time + clip.length;
            if (AudioListener.volume > 0) World.Heard.Add(clip.name);
        }
    }

    public static class AudioListener
    {
        /// <summary>0 silences every AudioSource.</summary>
        public static float volume = 1;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }
}
