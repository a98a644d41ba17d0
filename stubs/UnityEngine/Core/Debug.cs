// Stand-in for the Unity engine: Debug. Every log line goes to standard output and to
// Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public class Debug
    {
        public static bool isDebugBuild
        {
            // Always true in this stub, whereas Unity gives false in a release player and true
            // only in the editor and in development builds.
            get { return true; }
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message, null);
        }

        public static void Log(object message, Object context)
        {
            Write(LogType.Log, message, context);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogWarning(object message, Object context)
        {
            Write(LogType.Warning, message, context);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, null);
        }

        public static void LogError(object message, Object context)
        {
            Write(LogType.Error, message, context);
        }

        public static void LogException(Exception exception)
        {
            Application.Report(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args), null);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write(LogType.Warning, string.Format(format, args), null);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(format, args), null);
        }

        /// <summary>
        /// The Draw methods do nothing here, whereas Unity draws the line in the editor's Scene
        /// view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }

        private static void Write(LogType type, object message, Object context)
        {
            string text = message == null ? "Null" : message.ToString();
            Application.Report(type, text, "");
        }
    }
}
