using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;

namespace ElroRia.RiftWorlds.Communication.Helpers
{
    /// <summary>
    /// Reads, by reflection, which methods listen to each signal the SignalRegistry has handed out,
    /// and logs that mapping.
    /// </summary>
    public class ReflectionDataGrabber
    {
        private const BindingFlags PrivateInstance = BindingFlags.Instance | BindingFlags.NonPublic;

        private readonly SortedDictionary<string, List<string>> mappings = new SortedDictionary<string, List<string>>();

        /// <summary>
        /// Replaces the mapping with the signals registered now and their current listeners.
        /// </summary>
        public void GatherMappingData()
        {
            mappings.Clear();

            foreach (KeyValuePair<Type, object> signal in SignalRegistry.All())
            {
                mappings[signal.Key.FullName] = GetListeners(signal.Value);
            }
        }

        /// <summary>
        /// Logs one line per signal with the methods listening to it.
        /// </summary>
        public void PrintMappings()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Format("[ReflectionDataGrabber] {0} signals:", mappings.Count));
            foreach (KeyValuePair<string, List<string>> mapping in mappings)
            {
                text.Append(mapping.Key).Append(" -> ");
                text.AppendLine(mapping.Value.Count == 0 ? "(no listeners)" : string.Join(", ", mapping.Value.ToArray()));
            }
            Log.Info(LogCategory.SYSTEMS, text.ToString());
        }

        private static List<string> GetListeners(object signal)
        {
            List<string> listeners = new List<string>();
            FieldInfo listenersField = FindListenersField(signal.GetType());
            IEnumerable delegates = listenersField == null ? null : listenersField.GetValue(signal) as IEnumerable;
            if (delegates == null)
            {
                return listeners;
            }

            foreach (Delegate listener in delegates)
            {
                MethodInfo method = listener.Method;
                string owner = method.DeclaringType == null ? "?" : method.DeclaringType.Name;
                listeners.Add(owner + "." + method.Name);
            }
            return listeners;
        }

        /// <summary>
        /// The listener list kept by the BaseSignal the signal derives from.
        /// </summary>
        private static FieldInfo FindListenersField(Type signalType)
        {
            for (Type type = signalType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(BaseSignal<>))
                {
                    return type.GetField("listeners", PrivateInstance);
                }
            }
            return null;
        }
    }
}
