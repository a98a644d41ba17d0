/*
 * Each level keeps one handler in a static field. Registering again replaces the previous handler,
 * and registering null turns that level off. All nine public methods go through Write, which
 * builds one line and hands it to the level's handler.
 */
using System;

namespace ElroRia.RiftWorlds.GeneralUtilities.Logging
{
    /// <summary>
    /// The game's log. Each line carries its category and goes to the handlers registered for its level;
    /// with none registered it is dropped. The code or detail after the category (a verbosity number, a
    /// severity, a battle part) is kept in the line.
    /// </summary>
    public static class Log
    {
        private static Action<string> infoHandler;
        private static Action<string> warningHandler;
        private static Action<string> errorHandler;

        public static void RegisterInfoHandler(Action<string> handler)
        {
            infoHandler = handler;
        }

        public static void RegisterWarningHandler(Action<string> handler)
        {
            warningHandler = handler;
        }

        public static void RegisterErrorHandler(Action<string> handler)
        {
            errorHandler = handler;
        }

        public static void Info(LogCategory category, string message)
        {
            Write(infoHandler, category, null, message);
        }

        /// <summary>
        /// The code is boxed into an object, so a code of 0 is still written. Only the overloads
        /// without a detail pass null.
        /// </summary>
        public static void Info(LogCategory category, long code, string message)
        {
            Write(infoHandler, category, code, message);
        }

        /// <summary>
        /// A null Enum detail is written the same way as no detail.
        /// </summary>
        public static void Info(LogCategory category, Enum detail, string message)
        {
            Write(infoHandler, category, detail, message);
        }

        public static void Warning(LogCategory category, string message)
        {
            Write(warningHandler, category, null, message);
        }

        public static void Warning(LogCategory category, long code, string message)
        {
            Write(warningHandler, category, code, message);
        }

        public static void Warning(LogCategory category, Enum detail, string message)
        {
            Write(warningHandler, category, detail, message);
        }

        public static void Error(LogCategory category, string message)
        {
            Write(errorHandler, category, null, message);
        }

        public static void Error(LogCategory category, long code, string message)
        {
            Write(errorHandler, category, code, message);
        }

        public static void Error(LogCategory category, Enum detail, string message)
        {
            Write(errorHandler, category, detail, message);
        }

        private static void Write(Action<string> handler, LogCategory category, object detail, string message)
        {
            // A missing handler is found before any string is built, so a level with no handler
            // costs no concatenation.
            if (handler != null)
            {
                // A category that prints as C, with code 3 and message ready, gives "[C 3] ready";
                // with no detail the line is "[C] ready".
                handler("[" + category + (detail != null ? " " + detail : "") + "] " + message);
            }
        }
    }
}
