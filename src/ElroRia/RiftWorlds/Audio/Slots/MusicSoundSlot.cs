using System;
using ElroRia.RiftWorlds.Assets.Scripts.Audio.Data;
using UnityEngine;

namespace ElroRia.RiftWorlds.Audio.Slots
{
    /// <summary>
    /// One of the MusicManager's two slots, which cross-fade between tracks. Plays a track flat (2D)
    /// and looping, at most at the track's volume ceiling.
    /// </summary>
    public class MusicSoundSlot : BaseSoundSlot
    {
        protected override void Awake()
        {
            base.Awake();
            audioSource.spatialBlend = 0f;
        }

        /// <summary>
        /// Starts the track from its beginning, silent: the caller fades it in, or leaves it out
        /// while the music is muted.
        /// </summary>
        public void PlayMusic(MusicTrackData track)
        {
            AudioClip clip = LoadClip(track.MusicPath);
            if (clip == null)
            {
                StopSound();
                return;
            }

            StartClip(clip, true, DecibelsToVolume(track.MaxVolumeDecibels), 0f);
        }

        // 0 dB is full volume, every 20 dB less a tenth of it: -6 dB gives about 0.5.
        private static float DecibelsToVolume(float decibels)
        {
            return Mathf.Clamp01((float)Math.Pow(10.0, decibels / 20.0));
        }
    }
}
