// Stand-in for the Unity engine (UnityEngine): AudioSource, AudioClip and AudioDataLoadState.

namespace UnityEngine
{
    public enum AudioDataLoadState
    {
        Loaded,
        Failed
    }

    /// <summary>
    /// A clip of length 0 (unknown, e.g. read through WWW) plays until stopped.
    /// </summary>
    public class AudioClip : Object
    {
        public float length;
        public AudioDataLoadState loadState = AudioDataLoadState.Loaded;
    }

    /// <summary>
    /// Plays in real time: a clip that is not looped ends after its length. With playOnAwake it
    /// starts when enabled; disabling it stops it.
    /// </summary>
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool loop;
        private bool playing;
        private float position;
        private float startedAt;

        /// <summary>Setting another clip stops playback.</summary>
        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (value != m_Clip)
                {
                    Stop();
                }
                m_Clip = value;
            }
        }

        public bool isPlaying
        {
            get
            {
                if (playing && !loop && m_Clip != null && m_Clip.length > 0f
                    && Time.realtimeSinceStartup - startedAt >= m_Clip.length)
                {
                    playing = false;
                    position = 0f;
                }
                return playing;
            }
        }

        /// <summary>Resumes after Pause, otherwise starts from the beginning; does nothing without a clip.</summary>
        public void Play()
        {
            if (m_Clip == null)
            {
                return;
            }
            if (isPlaying)
            {
                position = 0f;
            }
            startedAt = Time.realtimeSinceStartup - position;
            playing = true;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                position = Time.realtimeSinceStartup - startedAt;
                playing = false;
            }
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }

        private void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            Stop();
        }
    }
}
