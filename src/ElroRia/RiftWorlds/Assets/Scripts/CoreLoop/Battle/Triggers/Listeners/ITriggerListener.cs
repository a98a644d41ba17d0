using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners
{
    /// <summary>
    /// A component beside a TriggerDispatcher that carries out the triggers it fires.
    /// </summary>
    public interface ITriggerListener
    {
        void ProcessTrigger(TriggerEvent triggerEvent);

        void TerminateAll();
    }
}
