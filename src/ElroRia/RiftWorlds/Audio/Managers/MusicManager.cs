/*
 * Singleton that survives scene loads and plays one background track at a time using two slots. A
 * track change fades out the active slot and swaps it with the spare one, which then starts the
 * new track. Initialize must run first: it loads the configuration, indexes tracks by tag, creates
 * both slots, takes the mute state from the music setting and subscribes to signals. Application
 * states other than BATTLE and HOME request the Meta track, while a successful battle start
 * requests the Battle track. HOME and BATTLE states leave the current music alone.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals;
using ElroRia.RiftWorlds.Audio.Slots;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Signals;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.Audio.Data;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;

namespace ElroRia.RiftWorlds.Audio.Managers
{
    public class MusicManager : MonoBehaviour
    {
        private static MusicManager instance;

        private MusicSoundSlot activeMusicSlot;
        /// <summary>
        /// Holds the previous track while it fades; on the next change it becomes the active slot
        /// again.
        /// </summary>
        private MusicSoundSlot fadingMusicSlot;

        private MusicConfiguration config;

        private Dictionary<MusicTracks, MusicTrackData> musicTracks;

        //Currently playing track
        private MusicTracks playingTrack = MusicTracks.None;

        private bool isMuted;

        public static MusicManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("MusicManager");
                    instance = go.AddComponent<MusicManager>();
                    DontDestroyOnLoad(instance);
                }

                return instance;
            }
        }

        public void Initialize()
        {
            config = ResourceManager.Get<MusicConfiguration>("Configuration/MusicConfiguration");

            musicTracks = new Dictionary<MusicTracks, MusicTrackData>();
            for (int i = 0; i < config.MusicTracks.Count; i++)
            {
                MusicTrackData trackData = config.MusicTracks[i];

                // The first entry for a tag wins; later duplicates are logged and skipped.
                if (musicTracks.ContainsKey(trackData.TrackTag))
                {
                    Log.Warning(LogCategory.AUDIO, LogSeverity.MINOR, "Duplicate sound tag in MusicConfiguration: " + trackData.TrackTag);
                }
                else
                {
                    musicTracks[trackData.TrackTag] = trackData;
                }
            }

            GameObject go = new GameObject("MusicTrack0");
            go.transform.SetParent(transform);
            activeMusicSlot = go.AddComponent<MusicSoundSlot>();

            go = new GameObject("MusicTrack1");
            go.transform.SetParent(transform);
            fadingMusicSlot = go.AddComponent<MusicSoundSlot>();

            SignalRegistry.Get<SettingsUpdatedSignal>().AddListener(OnSettingsUpdated);

            SettingsService settingsService = ServiceRegistry.Get<SettingsService>();
            // Music muting follows the music setting, separate from the sound effects setting used
            // by the other managers.
            isMuted = !settingsService.GetMusicSetting();

            SignalRegistry<ApplicationStates>.Get<ApplicationStateUpdatedSignal>()
                .AddListener(OnApplicationStateUpdated);
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStarted);
        }

        private void OnApplicationStateUpdated(ApplicationStates newState)
        {
            // Battle music comes from BattleStartSuccessSignal rather than the BATTLE state, and
            // HOME keeps whatever is already playing.
            if (newState != ApplicationStates.BATTLE && newState != ApplicationStates.HOME)
            {
                PlayMusic(MusicTracks.Meta);
            }
        }

        private void OnBattleStarted()
        {
            PlayMusic(MusicTracks.Battle);
        }

        private void OnSettingsUpdated()
        {
            RefreshMuteState();
        }

        private void RefreshMuteState()
        {
            SettingsService settingsService = ServiceRegistry.Get<SettingsService>();
            bool isMuted = !settingsService.GetMusicSetting();

            // Fades happen only when the music setting actually changed, so unrelated settings
            // updates do nothing here.
            if (this.isMuted != isMuted)
            {
                this.isMuted = isMuted;

                if (this.isMuted)
                {
                    activeMusicSlot.FadeOut(config.CrossFadeTime);
                }
                else
                {
                    activeMusicSlot.FadeIn(config.CrossFadeTime, 1f);

                }
            }
        }

        public void PlayMusic(MusicTracks music)
        {
            // Repeated requests for the current track are ignored, so the track does not restart.
            if (playingTrack == music)
            {
                return;
            }

            //Fade out the music and swap the current treat with the old one
            if (!activeMusicSlot.IsFree)
            {
                // Example: slot A plays Meta and Battle is requested. A fades out, B becomes
                // active and starts Battle, and the next change swaps back to A.
                MusicSoundSlot temp = activeMusicSlot;

                temp.FadeOut(config.CrossFadeTime);
                activeMusicSlot = fadingMusicSlot;
                fadingMusicSlot = temp;
            }

            //If the track to play is valid, pass it to the music track to play
            if (music != MusicTracks.None && musicTracks.ContainsKey(music))
            {
                MusicTrackData track = musicTracks[music];
                activeMusicSlot.PlayMusic(track);
                if (isMuted)
                {
                    // A muted start plays silently, so unmuting later fades this track in instead
                    // of starting it.
                    activeMusicSlot.FadeOut(0f);
                }
                else
                {
                    activeMusicSlot.FadeIn(config.CrossFadeTime, 1f);
                }
            }
            playingTrack = music;
        }
    }
}
