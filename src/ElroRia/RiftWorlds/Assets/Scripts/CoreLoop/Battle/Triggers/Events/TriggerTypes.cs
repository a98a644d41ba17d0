namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events
{
    /// <summary>
    /// A one-shot trigger, or the start or end of a looping one.
    /// </summary>
    public enum TriggerTypes
    {
        SimpleTrigger,
        StartTrigger,
        EndTrigger
    }
}
