/*
 * Lazily created singleton that survives scene loads and plays one looping ambience track per
 * world through a single slot. Initialize must run before any other call: it loads the
 * configuration, indexes tracks by world, creates the slot's child object, takes the mute state
 * from the sound effects setting and subscribes to settings and application state signals.
 * Entering the battle point state starts the battle world's ambience unless that world's track is
 * already playing. Any other state fades the track out. Mute changes fade the slot instead of
 * stopping it.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals;
using ElroRia.RiftWorlds.Audio.Slots;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Signals;
using UnityEngine;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.Audio.Data;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Audio.Data;


namespace ElroRia.RiftWorlds.Audio.Managers
{
  public class AmbienceManager : MonoBehaviour
    {
        private static AmbienceManager instance;

        private AmbienceSoundSlot activeSoundSlot;

        private AmbienceConfiguration config;

        private Dictionary<Worlds, AmbienceTrackData> ambienceTracks;

        private bool isMuted;

        public static AmbienceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject audioManager = new GameObject("AmbienceManager");
                    instance = audioManager.AddComponent<AmbienceManager>();
                    DontDestroyOnLoad(instance);
                }
                return instance;
            }
        }

        public void Initialize()
        {
            config = ResourceManager.Get<AmbienceConfiguration>("Configuration/AmbienceConfiguration");

            ambienceTracks = new Dictionary<Worlds, AmbienceTrackData>();
            for (int i = 0; i < config.AmbienceTracks.Count; i++)
            {
                AmbienceTrackData trackData = config.AmbienceTracks[i];

                // The first track listed for a world wins; later duplicates are logged and
                // skipped.
                if (ambienceTracks.ContainsKey(trackData.World))
                {
                    Log.Warning(LogCategory.AUDIO, LogSeverity.MINOR, "Duplicate sound tag in AmbienceConfiguration: " + trackData.AmbiencePath);
                }
                else
                {
                    ambienceTracks[trackData.World] = trackData;
                }
            }

            GameObject sound = new GameObject("AmbientTrack");
            sound.transform.SetParent(transform);
            activeSoundSlot = sound.AddComponent<AmbienceSoundSlot>();


            SignalRegistry.Get<SettingsUpdatedSignal>().AddListener(OnSettingsUpdated);

            SettingsService settingsService = ServiceRegistry.Get<SettingsService>();
            // Ambience follows the sound effects setting, not the music setting.
            isMuted = !settingsService.GetSoundEffectsSetting();

            SignalRegistry<ApplicationStates>.Get<ApplicationStateUpdatedSignal>().AddListener(OnApplicationStateUpdated);
        }

        private void OnApplicationStateUpdated(ApplicationStates newState)
        {
            if (newState == ApplicationStates.BATTLE_POINT)
            {
                Worlds world = ModelRegistry.Get<BattleModel>().BattleWorld.WorldType;
                // Re-entering battle point in the same world keeps the current track running
                // instead of restarting it.
                if (!IsWorldAmbiencePlaying(world))
                {
                    PlayWorldAmbience(world);
                }
            }
            else
            {
                StopAmbience();
            }
        }

        private void OnSettingsUpdated()
        {
            RefreshMuteState();
        }

        private void RefreshMuteState()
        {
            SettingsService settingsService = ServiceRegistry.Get<SettingsService>();
            bool isMuted = !settingsService.GetSoundEffectsSetting();

            // The local value shadows the field, and fades happen only when the setting actually
            // changed, so other settings updates leave the slot alone.
            if (this.isMuted != isMuted)
            {
                this.isMuted = isMuted;

                if (this.isMuted)
                {
                    activeSoundSlot.FadeOut(config.AmbienceFadeOut);
                }
                else
                {
                    // The fade-in reuses the AmbienceFadeOut duration and targets full volume.
                    activeSoundSlot.FadeIn(config.AmbienceFadeOut, 1f);

                }
            }
        }

        public void PlayWorldAmbience(Worlds world)
        {
            // A world with no configured track leaves the slot untouched, so whatever it was doing
            // continues.
            if (ambienceTracks.ContainsKey(world))
            {
                AmbienceTrackData track = ambienceTracks[world];
                activeSoundSlot.PlayAmbientTrack(track);
                if (isMuted)
                {
                    // A muted start still begins the track but silences it at once, so unmuting
                    // later only needs to fade it in.
                    activeSoundSlot.FadeOut(0f);
                }
                else
                {
                    activeSoundSlot.FadeIn(config.AmbienceFadeOut, 1f);
                }
            }
        }

        public bool IsWorldAmbiencePlaying(Worlds world)
        {
            if (activeSoundSlot.IsPlaying && activeSoundSlot.TrackData.World == world)
            {
                return true;
            }
            return false;
        }

        public void StopAmbience()
        {
            activeSoundSlot.FadeOut(config.AmbienceFadeOut);
        }
    }
}
