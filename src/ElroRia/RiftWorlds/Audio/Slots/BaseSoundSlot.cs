using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Audio.Data;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Audio.Slots
{
    /// <summary>
    /// One AudioSource that an audio manager plays its sounds through and reuses. The slot is free
    /// while its source plays nothing. Fades run on the frame loop in unscaled time, so they finish
    /// while the game is paused; a fade out stops the source when it ends, which frees the slot.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public abstract class BaseSoundSlot : MonoBehaviour
    {
        protected AudioSource audioSource;

        // The volume the current sound plays at unfaded; fades move the source between 0 and this.
        private float soundVolume = 1f;

        private bool isFading;
        private float fadeStartVolume;
        private float fadeTargetVolume;
        private float fadeDuration;
        private float fadeElapsed;

        protected virtual void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        public bool IsPlaying
        {
            get { return audioSource.isPlaying; }
        }

        /// <summary>
        /// True when nothing plays, so the slot can take a new sound. A fading sound still plays.
        /// </summary>
        public bool IsFree
        {
            get { return !audioSource.isPlaying; }
        }

        /// <summary>
        /// Lowers the volume to 0 over the given seconds, then stops the sound. A time of 0 or less
        /// stops it at once; a slot that plays nothing stays as it is.
        /// </summary>
        public void FadeOut(float time)
        {
            if (!audioSource.isPlaying)
            {
                isFading = false;
                return;
            }

            if (time <= 0f)
            {
                StopSound();
                return;
            }

            StartFade(0f, time);
        }

        /// <summary>
        /// Raises the volume from where it is to the given share of the sound's own volume over the
        /// given seconds (0 or less: at once). A stopped sound is started again from its beginning,
        /// silent, so it fades in; a slot without a clip does nothing.
        /// </summary>
        public void FadeIn(float time, float targetVolume)
        {
            if (audioSource.clip == null)
            {
                return;
            }

            if (!audioSource.isPlaying)
            {
                audioSource.volume = 0f;
                audioSource.Play();
            }

            float target = soundVolume * Mathf.Clamp01(targetVolume);
            if (time <= 0f)
            {
                isFading = false;
                audioSource.volume = target;
                return;
            }

            StartFade(target, time);
        }

        /// <summary>
        /// Plays a sound of a bank: loads the clip of the sound, takes a volume and a pitch from the
        /// bank's ranges and starts it at once, replacing whatever the slot played. Without a sound or
        /// a clip nothing plays and the slot stays free.
        /// </summary>
        protected void PlaySound(SoundBank soundBank, SoundData soundData, bool loop)
        {
            if (soundData == null)
            {
                Log.Warning(LogCategory.AUDIO, LogSeverity.MINOR, "No sound selected from sound bank for " + name);
                StopSound();
                return;
            }

            AudioClip clip = LoadClip(soundData.SoundPath);
            if (clip == null)
            {
                StopSound();
                return;
            }

            float volume = soundBank.RandomVolume();
            audioSource.pitch = soundBank.RandomPitch();
            StartClip(clip, loop, volume, volume);
        }

        /// <summary>
        /// Starts a clip at once, replacing whatever the slot played: soundVolume is the clip's own
        /// volume that FadeIn aims at, startVolume the volume it starts with.
        /// </summary>
        protected void StartClip(AudioClip clip, bool loop, float soundVolume, float startVolume)
        {
            isFading = false;
            this.soundVolume = Mathf.Clamp01(soundVolume);
            audioSource.Stop();
            audioSource.clip = clip;
            audioSource.loop = loop;
            audioSource.volume = startVolume;
            audioSource.Play();
        }

        protected AudioClip LoadClip(string path)
        {
            AudioClip clip = ResourceManager.Get<AudioClip>(path);
            if (clip == null)
            {
                Log.Warning(LogCategory.AUDIO, LogSeverity.MINOR, "Unable to load audio clip: " + path);
            }
            return clip;
        }

        protected void StopSound()
        {
            isFading = false;
            audioSource.Stop();
            audioSource.volume = 0f;
        }

        private void StartFade(float targetVolume, float time)
        {
            fadeStartVolume = audioSource.volume;
            fadeTargetVolume = targetVolume;
            fadeDuration = time;
            fadeElapsed = 0f;
            isFading = true;
        }

        private void Update()
        {
            if (!isFading)
            {
                return;
            }

            fadeElapsed += Time.unscaledDeltaTime;
            float progress = Mathf.Clamp01(fadeElapsed / fadeDuration);
            audioSource.volume = Mathf.Lerp(fadeStartVolume, fadeTargetVolume, progress);

            if (progress >= 1f)
            {
                isFading = false;
                if (fadeTargetVolume <= 0f)
                {
                    StopSound();
                }
            }
        }
    }
}
