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
        private static readonly InstancesByType signals = new InstancesByType();

        public static T Get<T>() where T : class, new()
        {
            return signals.Get<T>();
        }

        /// <summary>
        /// Drops the signal with its listeners; the next Get makes a fresh one.
        /// </summary>
        public static void UnBind<T>()
        {
            signals.Remove(typeof(T));
        }

        /// <summary>
        /// Every signal handed out so far, by type.
        /// </summary>
        internal static KeyValuePair<Type, object>[] All()
        {
            return signals.Snapshot();
        }

        internal static void Reset()
        {
            signals.Clear();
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
