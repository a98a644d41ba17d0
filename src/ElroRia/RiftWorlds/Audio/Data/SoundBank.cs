/*
 * Turns serialized sound bank settings into decisions about what to play. ShouldPlay gates each
 * play on a non-empty list and a probability roll, SelectRandom makes a weighted pick among the
 * clips, and RandomPitch and RandomVolume draw from the configured ranges. The bank remembers its
 * last pick, so the no-repetition rule only holds across calls on the same instance.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;


namespace ElroRia.RiftWorlds.Audio.Data
{
    public class SoundBank
    {
        private SoundBankData soundData;

        /// <summary>
        /// Sum of every clip's weight, computed once in the constructor; clips added or reweighted
        /// later are not counted.
        /// </summary>
        private float totalWeighting;

        private SoundData lastPlayedSound;

        public SoundBank(SoundBankData data)
        {
            totalWeighting = 0;
            soundData = data;
            for (int i = 0; i < data.Sounds.Count; i++)
            {
                totalWeighting += data.Sounds[i].Weighting;
            }
        }

        public SoundBankData Data
        {
            get
            {
                return soundData;
            }
        }

        public float RandomPitch()
        {
            return UnityEngine.Random.Range(soundData.PitchRange.x, soundData.PitchRange.y);
        }

        public float RandomVolume()
        {
            return UnityEngine.Random.Range(soundData.VolumeRange.x, soundData.VolumeRange.y);
        }

        public SoundData SelectRandom()
        {
            float adjustedTotalWeighting = totalWeighting;

            //Reduce total weighting when prohibiting repetition
            if (!soundData.AllowRepetition && lastPlayedSound != null)
            {
                // Removes the last clip's weight from the draw range. For example, with weights 1,
                // 2 and 3 and the weight-3 clip played last, the roll falls in 0..3 and only the
                // first two clips can absorb it.
                adjustedTotalWeighting -= lastPlayedSound.Weighting;
            }

            // Unity's float Range includes both ends, so a roll of 0 picks the first eligible clip
            // through the <= 0 test below.
            float weightingValue = UnityEngine.Random.Range(0, adjustedTotalWeighting);
            SoundData soundSelection = null;

            //Automatic selection when there is only a single sound
            if (soundData.Sounds.Count == 1)
            {
                soundSelection = soundData.Sounds[0];
            }
            else
            {
                for (int i = 0; i < soundData.Sounds.Count; i++)
                {
                    SoundData data = soundData.Sounds[i];

                    //Prevent selection if repetition is not allowed
                    if (soundData.AllowRepetition || lastPlayedSound != data)
                    {
                        weightingValue -= data.Weighting;

                        // Subtracting each eligible weight until the roll reaches zero picks a
                        // clip with probability equal to its weight over the adjusted total.
                        if (weightingValue <= 0)
                        {
                            soundSelection = data;
                            break;
                        }
                    }
                }
            }

            // Recorded even when null, so a null result clears the repetition exclusion for the
            // next call.
            lastPlayedSound = soundSelection;
            return soundSelection;
        }

        public bool ShouldPlay()
        {
            if (soundData.Sounds.Count <= 0)
            {
                Log.Warning(LogCategory.AUDIO, LogSeverity.MAJOR, "No sounds available in sound bank");
                return false;
            }

            float rng = UnityEngine.Random.value;

            // Random.value lies in 0..1, so a Probability of 1 always passes and a Probability of
            // 0.25 passes about a quarter of the time.
            if (rng > soundData.Probability)
            {
                return false;
            }

            return true;
        }
    }

    [Serializable]
    public class SoundBankData
    {
        public bool AllowRepetition;
        public List<SoundData> Sounds = new List<SoundData>();
        public Vector2 VolumeRange = new Vector2(1, 1);
        public Vector2 PitchRange = new Vector2(0.8908986f, 1.122462f);
        public int Priority = 1;
        public float Probability = 1;
        public string MixerGroup = "SFX";
    }

    [Serializable]
    public class SoundData
    {
        [AssetPath(AssetTypes.SFX, true)]
        public string SoundPath;

        public float Weighting = 1;
    }
}
