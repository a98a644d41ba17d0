using UnityEngine;

namespace Core.Logging
{
    /// <summary>
    /// Loggers of the core framework: lines go to the engine's log, named by the type that logs.
    /// </summary>
    public static class CoreLoggerFactory
    {
        public static ICoreLogger GetLogger<T>()
        {
            return new CoreLogger(typeof(T).Name);
        }

        private class CoreLogger : ICoreLogger
        {
            private readonly string owner;

            public CoreLogger(string owner)
            {
                this.owner = owner;
            }

            public void Info(string message)
            {
                Debug.Log("[" + owner + "] " + message);
            }

            public void Error(string message)
            {
                Debug.LogError("[" + owner + "] " + message);
            }
        }
    }
}
