using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Signals
{
    /// <summary>
    /// Raised when the server has powered up or evolved a hero.
    /// </summary>
    public class HeroUpgradedSignal : Signal
    {
    }
}
