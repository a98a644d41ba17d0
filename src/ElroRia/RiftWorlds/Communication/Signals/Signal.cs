/*
 * BaseSignal keeps a plain list of listeners, and Notify walks a copy of it. Before calling each
 * listener, Notify checks it against the live list. Listeners added during a dispatch therefore
 * wait for the next one, and removed listeners are skipped. The Signal classes for zero to four
 * arguments only wrap their arguments into a call for Notify. Nothing is locked.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Communication.Signals
{
    /// <summary>
    /// The listeners of a signal, called in the order they were added. A dispatch runs over the listeners
    /// present when it starts, less any removed while it runs.
    /// </summary>
    public abstract class BaseSignal<TListener> where TListener : class
    {
        private readonly List<TListener> listeners = new List<TListener>();

        public void AddListener(TListener listener)
        {
            // Adding the same listener twice stores it twice, so a dispatch calls it twice.
            // RemoveListener takes out one copy at a time.
            listeners.Add(listener);
        }

        public void RemoveListener(TListener listener)
        {
            listeners.Remove(listener);
        }

        public bool HasListener(TListener listener)
        {
            return listeners.Contains(listener);
        }

        protected void Notify(Action<TListener> call)
        {
            foreach (TListener listener in listeners.ToArray())
            {
                // Delegates compare by target and method, so an equal delegate made anew counts as
                // present. With duplicates, removing one copy mid-dispatch does not stop the other
                // calls.
                if (listeners.Contains(listener))
                {
                    // A listener that throws ends the dispatch, and later listeners are not
                    // called.
                    call(listener);
                }
            }
        }
    }

    public class Signal : BaseSignal<Action>
    {
        public void Dispatch()
        {
            Notify(listener => listener());
        }
    }

    public class Signal<T1> : BaseSignal<Action<T1>>
    {
        public void Dispatch(T1 arg1)
        {
            Notify(listener => listener(arg1));
        }
    }

    public class Signal<T1, T2> : BaseSignal<Action<T1, T2>>
    {
        /// <summary>
        /// Only the second argument has a default, so Dispatch(x) passes default(T2).
        /// </summary>
        public void Dispatch(T1 arg1, T2 arg2 = default(T2))
        {
            Notify(listener => listener(arg1, arg2));
        }
    }

    public class Signal<T1, T2, T3> : BaseSignal<Action<T1, T2, T3>>
    {
        public void Dispatch(T1 arg1, T2 arg2, T3 arg3)
        {
            Notify(listener => listener(arg1, arg2, arg3));
        }
    }

    public class Signal<T1, T2, T3, T4> : BaseSignal<Action<T1, T2, T3, T4>>
    {
        public void Dispatch(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Notify(listener => listener(arg1, arg2, arg3, arg4));
        }
    }
}
