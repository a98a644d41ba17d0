using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.Communication.Manage
{
    /// <summary>
    /// Hands out one signal of each type. The typed forms name the payload; all share the same signals,
    /// so a signal fetched either way is the same instance.
    /// </summary>
    public static class SignalRegistry
    {
        private static readonly Dictionary<Type, object> signals = new Dictionary<Type, object>();

        public static T Get<T>() where T : class, new()
        {
            lock (signals)
            {
                object signal;
                if (!signals.TryGetValue(typeof(T), out signal))
                {
                    signal = new T();
                    signals[typeof(T)] = signal;
                }
                return (T)signal;
            }
        }

        /// <summary>
        /// Drops the signal with its listeners; the next Get makes a fresh one.
        /// </summary>
        public static void UnBind<T>()
        {
            lock (signals)
            {
                signals.Remove(typeof(T));
            }
        }

        internal static void Reset()
        {
            lock (signals)
            {
                signals.Clear();
            }
        }
    }

    public static class SignalRegistry<T1>
    {
        public static TSignal Get<TSignal>() where TSignal : Signal<T1>, new()
        {
            return SignalRegistry.Get<TSignal>();
        }
    }

    public static class SignalRegistry<T1, T2>
    {
        public static TSignal Get<TSignal>() where TSignal : Signal<T1, T2>, new()
        {
            return SignalRegistry.Get<TSignal>();
        }
    }

    public static class SignalRegistry<T1, T2, T3>
    {
        public static TSignal Get<TSignal>() where TSignal : Signal<T1, T2, T3>, new()
        {
            return SignalRegistry.Get<TSignal>();
        }
    }

    public static class SignalRegistry<T1, T2, T3, T4>
    {
        public static TSignal Get<TSignal>() where TSignal : Signal<T1, T2, T3, T4>, new()
        {
            return SignalRegistry.Get<TSignal>();
        }
    }
}
