// Stand-in for the Unity engine: Application, the facts of the running player and its log stream.
using System;

namespace UnityEngine
{
    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static string bundleIdentifier { get; set; } = "com.game.client";

        public static string version { get; set; } = "1.0.2";

        public static string persistentDataPath
        {
            get { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-persistent"); }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        // No advertising identifier exists on this host: the callback hears that tracking is off.
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            delegateMethod("", false, "no advertising identifier on this host");
            return true;
        }

        public static void Quit()
        {
            PlayerLoop.Broadcast("OnApplicationQuit");
            Quitting = true;
        }

        // Set once the game asked to quit; the host program stops then.
        public static bool Quitting { get; internal set; }

        internal static void Report(LogType type, string condition, string stackTrace)
        {
            string prefix = type == LogType.Log ? "" : type + ": ";
            Console.Out.WriteLine(prefix + condition + (type == LogType.Exception && stackTrace.Length > 0 ? Environment.NewLine + stackTrace : ""));
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
    }
}
