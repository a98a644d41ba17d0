using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Audio.Data;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Audio.Data;
using ElroRia.RiftWorlds.Audio.Slots;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Signals;
using UnityEngine;


namespace ElroRia.RiftWorlds.Audio.Managers
{
    public class UIAudioManager : MonoBehaviour
    {
        private static UIAudioManager instance;

        private List<UISoundSlot> soundSlots;
        //Mapping from non-transient sound to the active slot that is playing it
        private Dictionary<UISounds, UISoundSlot> loopingSounds;

        private Dictionary<UISounds, SoundBank> soundBanks;

        private UIAudioConfiguration config;

        //True if audio is muted
        private bool isMuted;

        public static UIAudioManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("UIAudioManager");
                    instance = go.AddComponent<UIAudioManager>();
                    // Created on first access and kept across scene loads; Awake builds its banks
                    // and slots at once.
                    DontDestroyOnLoad(instance);
                }

                return instance;
            }
        }

        private void Awake()
        {
            config = ResourceManager.Get<UIAudioConfiguration>("Configuration/UIAudioConfiguration");

            soundBanks = new Dictionary<UISounds, SoundBank>();
            for (int i = 0; i < config.UISoundBanks.Count; i++)
            {
                UISoundData data = config.UISoundBanks[i];

                if (soundBanks.ContainsKey(data.soundTag))
                {
                    Log.Warning(LogCategory.AUDIO, LogSeverity.MINOR, "Duplicate sound tag in UIAudioConfiguration: " + data.soundTag);
                }
                else
                {
                    soundBanks[data.soundTag] = new SoundBank(data.soundData);
                }
            }

            loopingSounds = new Dictionary<UISounds, UISoundSlot>();
            // Three slots are made up front; more are added when none are free, and the list never
            // shrinks.
            soundSlots = new List<UISoundSlot>(3);
            while (soundSlots.Count < soundSlots.Capacity)
            {
                CreateNewSlot();
            }

            SignalRegistry.Get<SettingsUpdatedSignal>().AddListener(OnSettingsUpdated);
            RefreshMuteState();
        }

        private void OnSettingsUpdated()
        {
            RefreshMuteState();
        }

        private void RefreshMuteState()
        {
            SettingsService settingsService = ServiceRegistry.Get<SettingsService>();
            isMuted = !settingsService.GetSoundEffectsSetting();
            // Muting fades every slot, including looping ones, but they stay in loopingSounds, so
            // a stop is still needed before they can be played again.
            if (isMuted)
            {
                for (int i = 0; i < soundSlots.Count; i++)
                {
                    soundSlots[i].FadeOut(config.MuteFadeTime);
                }
            }
        }

        //Use when you need to play a constantly looping sound that will not stop until stopped
        public void PlayLoopingSound(UISounds sound)
        {
            // A looping sound that is already registered is not started twice. It still starts
            // while muted, but silent.
            if (sound == UISounds.None || loopingSounds.ContainsKey(sound))
            {
                return;
            }

            SoundBank soundBank;
            if (!soundBanks.TryGetValue(sound, out soundBank))
            {
                Log.Warning(LogCategory.AUDIO, LogSeverity.TRIVIAL, "No sounds registered for UI audio: " + sound);
                return;
            }

            // If ShouldPlay fails, nothing is registered, so a later call tries again.
            if (soundBank.ShouldPlay())
            {
                //Will always look for a new sound to start
                UISoundSlot soundSlot = GetFreeSlot();

                // The slot takes itself out of the free set only through StartSound, so the slot
                // is started before anything else can call GetFreeSlot.
                soundSlot.StartSound(soundBank, true);

                if (isMuted)
                {
                    soundSlot.FadeOut(0);
                }

                //Add sound to sound slots so we can keep track of it
                loopingSounds[sound] = soundSlot;
            }
        }

        //Use when you need to stop a looping sound that has been playing
        public void StopLoopingSound(UISounds sound)
        {
            if (loopingSounds.ContainsKey(sound))
            {
                // Fades out and forgets the sound, so the same sound can be looped again straight
                // away.
                loopingSounds[sound].FadeOut(config.MuteFadeTime);
                loopingSounds.Remove(sound);
            }
        }

        //Use when you need to play a one-shot, transient sound (such as a click)
        public void PlaySound(UISounds sound)
        {
            if (isMuted || sound == UISounds.None)
            {
                return;
            }

            SoundBank soundBank;
            if (!soundBanks.TryGetValue(sound, out soundBank))
            {
                Log.Warning(LogCategory.AUDIO, LogSeverity.TRIVIAL, "No sounds registered for UI audio: " + sound);
                return;
            }

            if (soundBank.ShouldPlay())
            {
                //Will always look for a new sound to start
                UISoundSlot soundSlot = GetFreeSlot();

                soundSlot.StartSound(soundBank, false);
            }
        }

        //Returns the last free UISoundSlot in the list. If no UI sounds are currently free, a new slot is created.
        private UISoundSlot GetFreeSlot()
        {
            UISoundSlot nextSlotToUse = null;
            // Searches from the end, so the newest free slot is used first.
            for (int i = soundSlots.Count - 1; i >= 0; i--)
            {
                if (soundSlots[i].IsFree)
                {
                    nextSlotToUse = soundSlots[i];
                    break;
                }
            }

            if (nextSlotToUse == null)
            {
                nextSlotToUse = CreateNewSlot();
            }

            return nextSlotToUse;
        }

        UISoundSlot CreateNewSlot()
        {
            GameObject go = new GameObject("UISound" + soundSlots.Count);
            go.transform.SetParent(transform);
            UISoundSlot soundSlot = go.AddComponent<UISoundSlot>();
            soundSlots.Add(soundSlot);

            return soundSlot;
        }
    }
}
