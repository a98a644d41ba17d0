using UnityEngine;


namespace ElroRia.RiftWorlds.Audio.Data
{
    /// <summary>
    /// Tuning values for the positional battle sound pool; they are read once when the
    /// BattleAudioManager wakes and builds its pool.
    /// </summary>
    public class BattleAudioConfiguration : ScriptableObject
    {
        //The length of time the sound takes to fade out upon being replaced
        public float FadeOutTime = 0.25f;

        //The maximum number of sounds that will be allocated to the battle point
        public int MaxSimultaneousSounds = 30;

        //When a new sound is attempting to play its priority is multiplied by this value.
        //Should be between 0 and 1, closer to 0 means new sounds will take priority.
        public float NewSoundPriorityMultiplier = 0.9f;

        /// <summary>
        /// Applied to every pooled slot as its custom distance rolloff, together with MaxDistance.
        /// </summary>
        public AnimationCurve VolumeRolloffCurve = new AnimationCurve();

        //Max distance from the listener a battle sound can be
        public float MaxDistance = 500;
    }
}
