/*
 * Routes Log output into Unity's console, and has messages logged off the main thread written on
 * it through a dispatcher.
 */
using System.Threading;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers
{
    public static class UnityCallbackSetup
    {
        private static Thread unityThread;

        /// <summary>
        /// Must run on Unity's main thread, since that thread becomes the one every log call is
        /// compared against.
        /// </summary>
        public static void Setup()
        {
            unityThread = Thread.CurrentThread;
            Log.RegisterInfoHandler(ThreadSafeLogInfo);
            Log.RegisterWarningHandler(ThreadSafeLogWarning);
            Log.RegisterErrorHandler(ThreadSafeLogError);
        }

        private static void ThreadSafeLogInfo(string message)
        {
            ThreadSafeLog(Debug.Log, message);
        }

        private static void ThreadSafeLogWarning(string message)
        {
            ThreadSafeLog(Debug.LogWarning, message);
        }

        private static void ThreadSafeLogError(string message)
        {
            ThreadSafeLog(Debug.LogError, message);
        }


        private static void ThreadSafeLog(InfoDelegate logDelegate, string message)
        {
            // If Setup never ran, unityThread is null and every message takes the dispatch path.
            bool isMainThread = Thread.CurrentThread == unityThread;
            if (!isMainThread)
            {
                ThreadDispatcherService threadDispatcherService = ServiceRegistry.Get<ThreadDispatcherService>();
                // Off-thread messages gain a "[DT] " prefix; if the registry yields no
                // ThreadDispatcherService, the ?. drops the message.
                threadDispatcherService?.DispatchOnMainThread(delegate { logDelegate.Invoke("[DT] " + message); });
            }
            else
            {
                logDelegate.Invoke(message);
            }
        }
    }
}
