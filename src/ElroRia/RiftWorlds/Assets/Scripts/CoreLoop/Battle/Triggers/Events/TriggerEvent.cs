/*
 * Base trigger event whose tag and type are fixed at construction. Subclasses report their
 * EventSource so listeners can switch on it and cast.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events
{
    public abstract class TriggerEvent
    {
        public TriggerEvent(string triggerTag, TriggerTypes triggerType)
        {
            TriggerType = triggerType;
            TriggerTag = triggerTag;
        }

        public TriggerTypes TriggerType { get; private set; }
        public string TriggerTag { get; private set; }

        public abstract TriggerSourceTypes EventSource { get; }
    }
}
