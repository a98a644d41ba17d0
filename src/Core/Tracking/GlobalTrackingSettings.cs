/*
 * Lazily created singleton that loads a tracker's TrackingModuleSettings asset from Resources,
 * joining a fixed folder prefix with the name it is given.
 */
using UnityEngine;

namespace Core.Tracking
{
    /// <summary>
    /// The trackers' settings assets, by settings name (TrackingModuleSettings.GetSettingsNameByService),
    /// under Resources/Configuration/Tracking.
    /// </summary>
    public class GlobalTrackingSettings
    {
        /// <summary>
        /// The trailing slash lets the name be appended directly, so "X" gives
        /// "Configuration/Tracking/X".
        /// </summary>
        public const string SettingsFolder = "Configuration/Tracking/";

        private static GlobalTrackingSettings instance;

        public static GlobalTrackingSettings Instance
        {
            // The instance is created on first access and then reused.
            get { return instance ?? (instance = new GlobalTrackingSettings()); }
        }

        public TrackingModuleSettings GetSettings(string settingsName)
        {
            // Resources.Load is called on every request, and it returns null when no asset of this
            // type exists at the path.
            return Resources.Load<TrackingModuleSettings>(SettingsFolder + settingsName);
        }
    }
}
