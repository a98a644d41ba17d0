using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Raised when the hero to upgrade or its food heroes have changed.
    /// </summary>
    public class HeroUpgradeStateChangedSignal : Signal
    {
    }
}
