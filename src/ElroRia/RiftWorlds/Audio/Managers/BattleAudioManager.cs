/*
 * Plays positional battle sounds from a fixed pool of slots, sized by MaxSimultaneousSounds and
 * created in Awake. Each slot gets a score: squared distance to the audio listener times the
 * bank's Priority. FindBestSlot returns a free slot or, failing that, the one with the smallest
 * score. ShouldPlaySound then lets the new sound take it only if the new sound's scaled score is
 * larger. A replaced slot moves to a fade-out list and its pool index is refilled with a free
 * slot, reused or newly created, so the pool keeps its size while old sounds fade.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Audio.Data;
using ElroRia.RiftWorlds.Audio.Slots;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Signals;
using UnityEngine;


namespace ElroRia.RiftWorlds.Audio.Managers
{
    public class BattleAudioManager : MonoBehaviour
    {
        private static BattleAudioManager instance;

        //Determines length of fade out when new sounds replace existing ones
        private BattleAudioConfiguration audioConfig;

        /// <summary>
        /// Active slots indexed by pool position; an entry is swapped for another object whenever
        /// its sound is replaced or faded through StartFade.
        /// </summary>
        private PositionalSoundSlot[] soundPool;
        /// <summary>
        /// Slots that left the pool to fade out; StartFade takes a free one from here before
        /// creating a new object.
        /// </summary>
        private List<PositionalSoundSlot> fadeOutPool;

        //Unique identifier for each new sound that is created
        private int nextId;

        private bool isMuted;

        public static BattleAudioManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("BattleAudioManager");
                    instance = go.AddComponent<BattleAudioManager>();
                }
                return instance;
            }
        }

        void Awake()
        {
            audioConfig = ResourceManager.Get<BattleAudioConfiguration>("Configuration/BattleAudioConfiguration");

            int numberOfBattleSounds = audioConfig.MaxSimultaneousSounds;
            soundPool = new PositionalSoundSlot[numberOfBattleSounds];
            for (int i = 0; i < numberOfBattleSounds; i++)
            {
                GameObject go = new GameObject("BattleSound" + i);
                go.transform.SetParent(transform);
                soundPool[i] = go.AddComponent<PositionalSoundSlot>();
                soundPool[i].SetCustomRolloff(audioConfig.VolumeRolloffCurve, audioConfig.MaxDistance);
            }

            // Starts past the initial slot names, so with 30 pooled slots the first extra object
            // is named BattleSound30.
            nextId = numberOfBattleSounds;
            fadeOutPool = new List<PositionalSoundSlot>();

            SignalRegistry.Get<SettingsUpdatedSignal>().AddListener(OnSettingsUpdated);
            RefreshMuteState();
        }

        void OnDestroy()
        {
            SignalRegistry.Get<SettingsUpdatedSignal>().RemoveListener(OnSettingsUpdated);
        }

        private void OnSettingsUpdated()
        {
            RefreshMuteState();
        }

        private void RefreshMuteState()
        {
            SettingsService settingsService = ServiceRegistry.Get<SettingsService>();
            isMuted = !settingsService.GetSoundEffectsSetting();
            // Unmuting changes no slots; new sounds resume because PlaySoundBank checks isMuted
            // first.
            if (isMuted)
            {
                for (int i = 0; i < soundPool.Length; i++)
                {
                    if (soundPool[i].IsPlaying)
                    {
                        soundPool[i].FadeOut(audioConfig.FadeOutTime);
                    }
                }
            }
        }

        public PositionalSoundSlot PlaySoundBank(SoundBank soundBank, Transform target, bool loop)
        {
            if (isMuted)
            {
                return null;
            }

            // The probability roll runs before SelectRandom, so a skipped play does not change the
            // bank's last-played clip. A clip picked on the next line still counts as last played
            // even if no slot takes it.
            if (!soundBank.ShouldPlay())
            {
                return null;
            }

            SoundData soundData = soundBank.SelectRandom();

            int bestSlot = FindBestSlot();
            // -1 comes back only for an empty pool or when no occupied slot scores below
            // float.MaxValue.
            if (bestSlot == -1)
            {
                return null;
            }

            PositionalSoundSlot soundSlot = soundPool[bestSlot];

            if (ShouldPlaySound(target, soundBank, soundSlot))
            {
                // An occupied slot is swapped through StartFade, so the old sound keeps fading on
                // its own object while the new one starts on a free slot.
                if (!soundSlot.IsFree)
                {
                    soundSlot = StartFade(soundSlot, bestSlot);
                }

                soundSlot.StartSound(soundBank, soundData,  loop);
                soundSlot.SetFollowTransform(target);

                return soundSlot;
            }
            return null;
        }

        /// <summary>
        /// Moves a slot out of the pool at slotIndex to fade, puts a free slot in its place and
        /// returns that replacement for the caller to use.
        /// </summary>
        private PositionalSoundSlot StartFade(PositionalSoundSlot slotToFade, int slotIndex)
        {
            PositionalSoundSlot fadeOutSlot = null;

            for (int i = 0; i < fadeOutPool.Count; i++)
            {
                // Only the first free slot found is reused; slots still fading stay in the list.
                if (fadeOutPool[i].IsFree)
                {
                    fadeOutSlot = fadeOutPool[i];
                    fadeOutPool.RemoveAt(i);
                    break;
                }
            }
            if (fadeOutSlot == null)
            {
                GameObject fadeOutSound = new GameObject("BattleSound" + nextId);
                fadeOutSound.transform.SetParent(transform);
                fadeOutSlot = fadeOutSound.AddComponent<PositionalSoundSlot>();
                fadeOutSlot.SetCustomRolloff(audioConfig.VolumeRolloffCurve, audioConfig.MaxDistance);
                nextId++;
            }

            // The pool entry is replaced before the fade starts, so later priority checks never
            // look at the fading slot.
            soundPool[slotIndex] = fadeOutSlot;
            fadeOutPool.Add(slotToFade);
            slotToFade.FadeOut(audioConfig.FadeOutTime);

            return fadeOutSlot;
        }

        /// <summary>
        /// Only slots still in the pool are handled; a slot that was already replaced, or one this
        /// manager does not hold, is ignored.
        /// </summary>
        public void FadeOutSound(PositionalSoundSlot soundSlot)
        {
            for (int i = 0; i < soundPool.Length; i++)
            {
                if (soundPool[i] == soundSlot)
                {
                    StartFade(soundSlot, i);
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike StartFade, this fades slots in place and leaves them in the pool, where they
        /// count as occupied until free.
        /// </summary>
        public void FadeAll()
        {
            for (int i = 0; i < soundPool.Length; i++)
            {
                if (soundPool[i].IsPlaying)
                {
                    soundPool[i].FadeOut(audioConfig.FadeOutTime);
                }
            }
        }

        private bool ShouldPlaySound(Transform location, SoundBank soundBank, PositionalSoundSlot bestSlot)
        {
            //No sounds are playing, so we are free to play
            if (bestSlot.IsFree)
            {
                // A free candidate means the pool had room, so no priority comparison is needed.
                return true;
            }

            //Priority of the lowest priority (currently playing sound)
            float lowestPriority = PriorityAlgorithm(bestSlot);

            //Priority of the new sound
            float newSoundPriority = PriorityAlgorithm(location, soundBank);

            //Reduce new sound priority to prioritize sounds already playing
            newSoundPriority = newSoundPriority * audioConfig.NewSoundPriorityMultiplier;

            //If the new sound is higher priority than the lowest priority in the pool, we play the new sound
            return lowestPriority < newSoundPriority;
        }

        private int FindBestSlot()
        {
            float bestPriority = float.MaxValue;
            int bestID = -1;

            for (int i = 0; i < soundPool.Length; i++)
            {
                PositionalSoundSlot soundSlot = soundPool[i];

                //Any free slot means that slot is the best
                if (soundSlot.IsFree)
                {
                    // The first free slot ends the search at once, so later slots are not scored.
                    return i;
                }

                float priority = PriorityAlgorithm(soundSlot);

                //Smallest value is the smallest priority, which is the lowest
                if (priority < bestPriority)
                {
                    bestPriority = priority;
                    bestID = i;
                }
            }

            return bestID;
        }

        private static float PriorityAlgorithm(PositionalSoundSlot soundSlot)
        {
            // Scores a playing slot by its own position and the bank it is playing.
            return PriorityAlgorithm(soundSlot.transform, soundSlot.SourceSoundBank);
        }

        private static float PriorityAlgorithm(Transform location, SoundBank soundBank)
        {
            // Squared distance skips a square root. A sound 30 units away gives 900, and with bank
            // Priority 2 the score is 1800.
            float distance = Vector3.SqrMagnitude(location.position - RiftworldsAudioListener.Instance.Location);

            int priority = soundBank.Data.Priority;

            return distance * priority;
        }
    }
}
