// Stand-in for the Unity engine: AudioSource. Nothing sounds; the source keeps its clip and settings, and
// plays in the sense that isPlaying stays true from Play until the clip's length has passed at its pitch
// (for ever when it loops) or Stop. Audio runs on unscaled time, as the engine's does. Each clip started and
// each playing clip stopped is logged, so the log tells what would be heard.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_Mute;
        [SerializeField] private float m_SpatialBlend;

        private bool m_Playing;
        private float m_PlayStartedAt;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool mute
        {
            get { return m_Mute; }
            set { m_Mute = value; }
        }

        // 0 plays the clip as 2D sound, 1 as 3D sound.
        public float spatialBlend
        {
            get { return m_SpatialBlend; }
            set { m_SpatialBlend = Mathf.Clamp01(value); }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null)
                {
                    return false;
                }
                if (m_Loop)
                {
                    return true;
                }
                float played = (Time.unscaledTime - m_PlayStartedAt) * Mathf.Abs(m_Pitch);
                return played < m_Clip.length;
            }
        }

        // Plays the clip from its start; without a clip nothing plays.
        public void Play()
        {
            m_Playing = m_Clip != null;
            m_PlayStartedAt = Time.unscaledTime;
            if (m_Playing)
            {
                Debug.Log("Audio: " + name + " plays " + m_Clip.name);
            }
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Debug.Log("Audio: " + name + " stops " + m_Clip.name);
            }
            m_Playing = false;
        }

        // A one-shot sound beside the clip: it leaves the source's clip and playing state alone.
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
