namespace ElroRia.RiftWorlds.Communication.Signals
{
    /// <summary>
    /// The player queues (true) or unqueues a hero's ultimate skill: the hero's in-game id and the choice.
    /// </summary>
    public class UltimateSkillRequestedSignal : Signal<int, bool>
    {
    }
}
