/*
 * Serialized UI audio settings: the fade time used when muting or stopping looping UI sounds, and
 * a list pairing each UI sound tag with the sound bank settings that play it.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Audio.Data;
using UnityEngine;


namespace ElroRia.RiftWorlds.Assets.Scripts.Audio.Data
{
    public class UIAudioConfiguration : ScriptableObject
    {
        public float MuteFadeTime = 0.25f;
        public List<UISoundData> UISoundBanks = new List<UISoundData>();
    }

    [Serializable]
    public class UISoundData
    {
        public ElroRia.RiftWorlds.Audio.UISounds soundTag;
        public SoundBankData soundData = new SoundBankData();
    }
}
