// Stands in for Unity 4's AudioClip, AudioSource and AudioListener: no sound; a source "plays" for its clip's length
// of game time, and what it would be heard at is its volume times AudioListener.volume (0 mutes every source).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        private float m_length;

        // A blank placeholder (what Resources.Load gives for art that is not shipped) lasts one second.
        public AudioClip() : this("", 1f) { }

        // For the host and tests: a silent clip of the given length in seconds.
        public AudioClip(string name, float length)
        {
            this.name = name;
            m_length = length;
        }

        public float length { get { return m_length; } }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        private AudioClip m_clip;
        private float m_volume = 1f;
        private bool m_loop;
        private bool playing;
        // Game time at which the clip's position 0 was (or would have been) while playing.
        private float startTime;
        // Position in the clip while stopped or paused.
        private float position;

        public AudioClip clip
        {
            get { return m_clip; }
            set { m_clip = value; playing = false; position = 0f; }
        }

        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }

        public bool loop { get { return m_loop; } set { m_loop = value; } }

        public bool isPlaying { get { Settle(); return playing; } }

        public float time
        {
            get
            {
                Settle();
                if (!playing) return position;
                float t = Time.time - startTime;
                return m_loop && m_clip.length > 0f ? t % m_clip.length : t;
            }
            set
            {
                Settle();
                position = value;
                if (playing) startTime = Time.time - value;
            }
        }

        // Starts from the current position (0 after Stop or the clip's end, or where Pause or time= left it);
        // a source already playing starts over.
        public void Play()
        {
            Settle();
            if (playing) position = 0f;
            if (m_clip == null) return;
            playing = true;
            startTime = Time.time - position;
        }

        public void Pause()
        {
            Settle();
            if (!playing) return;
            position = time;
            playing = false;
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        // A non-looping clip that has run its length stops and rewinds.
        private void Settle()
        {
            if (playing && !m_loop && Time.time - startTime >= m_clip.length)
            {
                playing = false;
                position = 0f;
            }
        }
    }
}
