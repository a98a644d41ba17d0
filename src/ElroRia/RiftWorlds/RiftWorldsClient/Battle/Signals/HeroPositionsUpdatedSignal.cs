using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals
{
    /// <summary>
    /// Raised when the heroes' battle positions were set, for their objects to follow.
    /// </summary>
    public class HeroPositionsUpdatedSignal : Signal
    {
    }
}
