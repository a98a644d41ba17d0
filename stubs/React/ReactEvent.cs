// Stand-in for the React behaviour-tree package: ReactEvent, the events trees wait for, and their dispatch.
using System;
using System.Collections.Generic;

namespace React
{
    /// <summary>
    /// An event for the trees; the game's events derive from it. Send hands an event at once to every handler
    /// connected to its type or to one of its base types.
    /// </summary>
    public class ReactEvent
    {
        private static readonly Dictionary<Type, List<Action<ReactEvent>>> s_Handlers = new Dictionary<Type, List<Action<ReactEvent>>>();

        /// <summary>
        /// Calls handler for every event of type T sent from now on.
        /// </summary>
        public static void Connect<T>(Action<ReactEvent> handler) where T : ReactEvent
        {
            List<Action<ReactEvent>> handlers;
            if (!s_Handlers.TryGetValue(typeof(T), out handlers))
            {
                handlers = new List<Action<ReactEvent>>();
                s_Handlers[typeof(T)] = handlers;
            }
            handlers.Add(handler);
        }

        /// <summary>
        /// Undoes one Connect&lt;T&gt; of the same handler.
        /// </summary>
        public static void Disconnect<T>(Action<ReactEvent> handler) where T : ReactEvent
        {
            List<Action<ReactEvent>> handlers;
            if (s_Handlers.TryGetValue(typeof(T), out handlers))
            {
                handlers.Remove(handler);
            }
        }

        public static void Send(ReactEvent ev)
        {
            for (Type type = ev.GetType(); type != typeof(object); type = type.BaseType)
            {
                List<Action<ReactEvent>> handlers;
                if (s_Handlers.TryGetValue(type, out handlers))
                {
                    foreach (Action<ReactEvent> handler in handlers.ToArray())
                    {
                        handler(ev);
                    }
                }
            }
        }

        public static void Send<T>(T ev) where T : ReactEvent
        {
            Send((ReactEvent)ev);
        }
    }
}
