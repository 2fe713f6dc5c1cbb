// Stands in for Unity 4's legacy ParticleEmitter and the Shuriken ParticleSystem: they keep their state; no particles exist.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool emit = true;

        // A one-off burst: nothing to draw here, so nothing to keep.
        public void Emit() { }
    }

    public class ParticleSystem : Component
    {
        public float startSpeed = 5f;
        public float startSize = 1f;
        public Color startColor = Color.white;
        private bool playing;
        private bool paused;

        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing && !paused; } }

        public void Play() { playing = true; paused = false; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { if (playing) { playing = false; paused = true; } }

        // Removes the live particles; the play state stays.
        public void Clear() { }
    }
}
