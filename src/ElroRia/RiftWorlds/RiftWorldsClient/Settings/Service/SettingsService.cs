using System.IO;
using System.Text.Json;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Settings.Signals;
using GameLocalization = ElroRia.RiftWorlds.MetaLoop.Localization;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Settings.Service
{
    /// <summary>
    /// The player's settings: music, sound effects, notifications, graphics quality and language. They
    /// are kept on the device, in a file under Application.persistentDataPath, and start with music,
    /// sound and notifications on, high quality and the first language of the string table. Each
    /// change is saved and raises SettingsUpdatedSignal; a language change also switches the game's
    /// Localization.
    /// </summary>
    public class SettingsService
    {
        /// <summary>
        /// The file under Application.persistentDataPath that keeps the settings.
        /// </summary>
        public const string SettingsFileName = "settings.json";

        private bool musicEnabled = true;
        private bool soundEffectsEnabled = true;
        private bool notificationsEnabled = true;
        private GraphicsQualitySettings graphicsQuality = GraphicsQualitySettings.High;
        private string language;

        public SettingsService()
        {
            language = GameLocalization.Instance.GetLanguageCodeForIndex(0);
            Load();
        }

        public bool GetMusicSetting()
        {
            return musicEnabled;
        }

        public void SetMusicSetting(bool enabled)
        {
            if (musicEnabled != enabled)
            {
                musicEnabled = enabled;
                OnSettingChanged();
            }
        }

        public bool GetSoundEffectsSetting()
        {
            return soundEffectsEnabled;
        }

        public void SetSoundEffectsSetting(bool enabled)
        {
            if (soundEffectsEnabled != enabled)
            {
                soundEffectsEnabled = enabled;
                OnSettingChanged();
            }
        }

        public bool GetNotificationsSetting()
        {
            return notificationsEnabled;
        }

        public void SetNotificationsSetting(bool enabled)
        {
            if (notificationsEnabled != enabled)
            {
                notificationsEnabled = enabled;
                OnSettingChanged();
            }
        }

        public GraphicsQualitySettings GetGraphicsQualitySetting()
        {
            return graphicsQuality;
        }

        public void SetGraphicsQualitySetting(GraphicsQualitySettings quality)
        {
            if (graphicsQuality != quality)
            {
                graphicsQuality = quality;
                OnSettingChanged();
            }
        }

        /// <summary>
        /// The code of the chosen language, one of the keys of Localization.Languages.
        /// </summary>
        public string GetLanguageSetting()
        {
            return language;
        }

        /// <summary>
        /// Chooses a language by code and switches the game to it; an unknown code chooses the first
        /// language, as Localization does.
        /// </summary>
        public void SetLanguageSetting(string languageCode)
        {
            if (languageCode == null || !GameLocalization.Languages.ContainsKey(languageCode))
            {
                string defaultCode = GameLocalization.Instance.GetLanguageCodeForIndex(0);
                Log.Warning(LogCategory.UI, "Unknown language " + languageCode + ", using " + defaultCode);
                languageCode = defaultCode;
            }

            if (language != languageCode)
            {
                // Stored before switching, so views refreshed by the switch read the new language.
                language = languageCode;
                GameLocalization.Instance.SetLanguage(languageCode);
                OnSettingChanged();
            }
        }

        private void OnSettingChanged()
        {
            Save();
            SignalRegistry.Get<SettingsUpdatedSignal>().Dispatch();
        }

        private static string SettingsFile
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, SettingsFileName); }
        }

        /// <summary>
        /// Reads the settings saved on the device, if any; a language the strings no longer have
        /// leaves the first one.
        /// </summary>
        private void Load()
        {
            if (!File.Exists(SettingsFile))
            {
                return;
            }
            StoredSettings stored = JsonSerializer.Deserialize<StoredSettings>(File.ReadAllText(SettingsFile));
            musicEnabled = stored.Music;
            soundEffectsEnabled = stored.SoundEffects;
            notificationsEnabled = stored.Notifications;
            graphicsQuality = stored.GraphicsQuality;
            if (stored.Language != null && GameLocalization.Languages.ContainsKey(stored.Language))
            {
                language = stored.Language;
            }
        }

        private void Save()
        {
            StoredSettings stored = new StoredSettings
            {
                Music = musicEnabled,
                SoundEffects = soundEffectsEnabled,
                Notifications = notificationsEnabled,
                GraphicsQuality = graphicsQuality,
                Language = language
            };
            Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
            File.WriteAllText(SettingsFile, JsonSerializer.Serialize(stored));
        }

        /// <summary>
        /// The settings as the file keeps them.
        /// </summary>
        private class StoredSettings
        {
            public bool Music { get; set; }

            public bool SoundEffects { get; set; }

            public bool Notifications { get; set; }

            public GraphicsQualitySettings GraphicsQuality { get; set; }

            public string Language { get; set; }
        }
    }
}
