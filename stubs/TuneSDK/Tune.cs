// Stand-in for the TUNE (MobileAppTracking) SDK: every call is logged, nothing is measured or sent.
using UnityEngine;

namespace TuneSDK
{
    /// <summary>
    /// The SDK's static entry points the game calls.
    /// </summary>
    public static class Tune
    {
        /// <summary>
        /// Only the advertiser id reaches the log and the conversion key is dropped, whereas the
        /// real SDK takes both to start measuring for the app.
        /// </summary>
        public static void Init(string advertiserId, string conversionKey)
        {
            Send("init for advertiser " + advertiserId);
        }

        public static void SetPackageName(string packageName)
        {
            Send("package " + packageName);
        }

        public static void SetUserId(string userId)
        {
            Send("user id " + userId);
        }

        public static void SetDebugMode(bool debugMode)
        {
            Send("debug mode " + debugMode);
        }

        public static void SetDelegate(bool enabled)
        {
            Send("delegate " + enabled);
        }

        public static void SetFacebookEventLogging(bool enabled, bool limitUsage)
        {
            Send("facebook event logging " + enabled);
        }

        public static void AutomateIapEventMeasurement(bool automate)
        {
            Send("automatic purchase measurement " + automate);
        }

        public static void SetGoogleAdvertisingId(string advertisingId, bool trackingEnabled)
        {
            Send("advertising id " + advertisingId + ", tracking " + trackingEnabled);
        }

        public static void MeasureSession()
        {
            Send("session");
        }

        public static void MeasureEvent(string eventName)
        {
            Send("event " + eventName);
        }

        public static void MeasureEvent(TuneEvent tuneEvent)
        {
            Send("event " + tuneEvent.name + " at level " + tuneEvent.level);
        }

        private static void Send(string call)
        {
            Debug.Log("TUNE (not sent): " + call);
        }
    }
}
