/*
 * Wraps the Tune SDK: it keeps the advertiser ID and conversion key set in the inspector, starts
 * measurement sessions and sends two kinds of events. Awake registers the first instance, keeps it
 * across scene loads, and deactivates the object when a key is missing or when a debug build runs
 * without debugMode. InitializeMAT, called with a user ID, does the SDK setup while
 * measuringStarted is still false, then asks Unity for the advertising ID and, in that callback,
 * measures a session and sets measuringStarted. After that, OnApplicationPause measures a new
 * session on each resume. The static Track methods call the SDK directly, with no instance check.
 */
using UnityEngine;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;

namespace ElroRia.RiftWorlds
{
    public class TuneMobileAppTracking : MonoBehaviour
    {
        const string EventTutorialComplete = "tutorial_complete";
        /// <summary>
        /// Only this level sends a level_achieved event; see TrackLevelUp.
        /// </summary>
        const int EventLevelAchievedLevel = 4;
        const string EventLevelAchieved = "level_achieved";
        const int LogControllerId = 3;

        [SerializeField][Header("Tune MAT IDs/Keys")]
        private string advertiserId;
        [SerializeField]
        private string conversionKey;
        
        [SerializeField]
        [Header("Tune MAT Debugging")]
        [Tooltip("Enable Tune debuging? This will enable Tune in debug builds and also enable Tune's debug mode!")]
        private bool debugMode = false;

        /// <summary>
        /// Set only in the advertising-ID callback in InitializeMAT; it gates both the session
        /// measured on resume and the repeat of SDK setup.
        /// </summary>
        private bool measuringStarted = false;

        private static TuneMobileAppTracking instance;

        void Awake()
        {
            // A later instance logs and returns without becoming instance; it stays active.
            if (instance != null)
            {
                Log.Warning(LogCategory.Ad_NetworkSDK, LogControllerId, "Tune MAT: There seem to be multiple instances of " + typeof(TuneMobileAppTracking).Name);
                return;
            }

            instance = this;
            DontDestroyOnLoad(instance);

            if (string.IsNullOrEmpty(advertiserId) || string.IsNullOrEmpty(conversionKey))
            {
                Log.Warning(LogCategory.Ad_NetworkSDK, LogControllerId, "Tune MAT: Advertiser Id / Conversion Key not properly set. Tune MAT will be disabled!");
                gameObject.SetActive(false);
                return;
            }

            // debugMode keeps Tune running even in debug builds; without it, debug builds
            // deactivate the object.
            if(debugMode)
            {
                Log.Info(LogCategory.Ad_NetworkSDK, LogControllerId, "Tune MAT: Tune debug mode is ENABLED, Tune MAT is running in debug mode!");
            }
            else if(Debug.isDebugBuild)
            {
                Log.Info(LogCategory.Ad_NetworkSDK, LogControllerId, "Tune MAT: Debug build & Tune debug mode is disabled. Tune MAT will be disabled!");
                gameObject.SetActive(false);
            }
        }

        void OnApplicationPause(bool isPaused)
        {
            if (!isPaused && measuringStarted)
            {
                if (debugMode)
                {
                    Log.Warning(LogCategory.Ad_NetworkSDK, LogControllerId, "Tune MAT: App resume detected, continuing measure session");
                }

                TuneSDK.Tune.MeasureSession();
            }
        }

        public static void InitializeMAT(string gnip)
        {
            bool isTuneInDebugMode = false;
            if (instance != null)
            {
                isTuneInDebugMode = instance.debugMode;
            }

            // Debug builds stop here unless the instance has debugMode set; a call with no
            // instance stops at the next check.
            if (Debug.isDebugBuild && !isTuneInDebugMode) return;

            if (instance == null) return;

            // SDK init and the package name run only while no session has been measured, so calls
            // made before the first callback repeat them.
            if (!instance.measuringStarted)
            {
                TuneSDK.Tune.Init(instance.advertiserId, instance.conversionKey);
                TuneSDK.Tune.SetPackageName(Application.bundleIdentifier);
            }

            SetPING(gnip);

            if (!instance.measuringStarted)
            {
                instance.InitializeDebugSetting();
                TuneSDK.Tune.SetFacebookEventLogging(false, false);
                TuneSDK.Tune.AutomateIapEventMeasurement(false);
			}

            // Runs on every call; each callback measures another session.
            Application.RequestAdvertisingIdentifierAsync(
                (string advertisingId, bool trackingEnabled, string error) =>
                {
                    Debug.Log("TUNE: advertisingId " + advertisingId + " " + trackingEnabled + " " + error);
                    TuneSDK.Tune.SetGoogleAdvertisingId(advertisingId, trackingEnabled);
                    TuneSDK.Tune.MeasureSession();
                    instance.measuringStarted = true;
                }
            );
        }

        private static void SetPING(string gnip)
        {
            TuneSDK.Tune.SetUserId(gnip);
        }

        private void InitializeDebugSetting()
        {
            // Builds that are not debug builds never run in Tune debug mode, because the flag is
            // forced off before it reaches the SDK.
            if (!Debug.isDebugBuild && debugMode)
            {
                debugMode = false;
            }

            TuneSDK.Tune.SetDebugMode(debugMode);
            TuneSDK.Tune.SetDelegate(debugMode);

            if (debugMode)
            {
                // The conversion key is masked in this log; the advertiser ID is written in full.
                Log.Info(LogCategory.Ad_NetworkSDK, LogControllerId, "Tune MAT: Starting measure session with advertiser ID: " + advertiserId + ", conversion key: ***");
            }
        }

        public static void TrackTutorialComplete()
        {
            // Sent whatever the instance or measuring state is.
            TuneSDK.Tune.MeasureEvent(EventTutorialComplete);
        }

        public static void TrackLevelUp(int level)
        {
            // Example: level 4 sends the event with level 4; levels 3 or 5 send nothing.
            if (level == EventLevelAchievedLevel)
            {
                TuneSDK.TuneEvent tuneEvent = new TuneSDK.TuneEvent(EventLevelAchieved);
                tuneEvent.level = level;
                TuneSDK.Tune.MeasureEvent(tuneEvent);
            }
        }
    }
}
