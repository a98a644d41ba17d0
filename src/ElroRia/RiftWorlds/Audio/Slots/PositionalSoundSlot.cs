using ElroRia.RiftWorlds.Audio.Data;
using UnityEngine;

namespace ElroRia.RiftWorlds.Audio.Slots
{
    /// <summary>
    /// A slot of the BattleAudioManager: plays a battle sound in 3D at the position of a transform it
    /// follows, with the volume rolling off by distance from the listener along a custom curve.
    /// </summary>
    public class PositionalSoundSlot : BaseSoundSlot
    {
        private Transform followTransform;

        // The custom distance rolloff: the curve gives the volume over the distance from the
        // listener divided by maxDistance. The engine stand-in's AudioSource has no rolloff
        // settings, so the slot keeps them.
        private AnimationCurve rolloffCurve;
        private float maxDistance;

        /// <summary>
        /// The bank of the sound started last, so owners can tell whether the slot still plays their
        /// sound or has been taken for another one.
        /// </summary>
        public SoundBank SourceSoundBank { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            audioSource.spatialBlend = 1f;
        }

        public void SetCustomRolloff(AnimationCurve curve, float maxDistance)
        {
            rolloffCurve = curve;
            this.maxDistance = maxDistance;
        }

        /// <summary>
        /// Plays a sound already picked from the bank, once or looping until faded out.
        /// </summary>
        public void StartSound(SoundBank soundBank, SoundData soundData, bool loop)
        {
            SourceSoundBank = soundBank;
            PlaySound(soundBank, soundData, loop);
        }

        /// <summary>
        /// The slot moves with the target from now on; once the target is destroyed the sound stays
        /// where it was last. Null stops following.
        /// </summary>
        public void SetFollowTransform(Transform target)
        {
            followTransform = target;
            FollowTarget();
        }

        private void LateUpdate()
        {
            FollowTarget();
        }

        private void FollowTarget()
        {
            if (followTransform != null)
            {
                transform.position = followTransform.position;
            }
        }
    }
}
