using ElroRia.RiftWorlds.Assets.Scripts.Audio.Data;
using UnityEngine;

namespace ElroRia.RiftWorlds.Audio.Slots
{
    /// <summary>
    /// The AmbienceManager's slot: plays a world's ambience flat (2D) and looping.
    /// </summary>
    public class AmbienceSoundSlot : BaseSoundSlot
    {
        /// <summary>
        /// The track started last; null before any has played.
        /// </summary>
        public AmbienceTrackData TrackData { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            audioSource.spatialBlend = 0f;
        }

        /// <summary>
        /// Starts the track from its beginning, silent: the caller fades it in, or leaves it out
        /// while the sound effects are muted.
        /// </summary>
        public void PlayAmbientTrack(AmbienceTrackData track)
        {
            TrackData = track;
            AudioClip clip = LoadClip(track.AmbiencePath);
            if (clip == null)
            {
                StopSound();
                return;
            }

            StartClip(clip, true, 1f, 0f);
        }
    }
}
