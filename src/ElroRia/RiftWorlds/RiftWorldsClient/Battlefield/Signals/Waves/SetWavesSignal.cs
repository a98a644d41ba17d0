using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves
{
    /// <summary>
    /// Gives the battle the waves it is fought against, in place of the ones it had; the first comes next.
    /// </summary>
    public class SetWavesSignal : Signal<IReadyOnlyList<IWaveEntity>>
    {
    }
}
