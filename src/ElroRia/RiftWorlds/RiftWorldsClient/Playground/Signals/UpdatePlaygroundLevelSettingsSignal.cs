using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals
{
    /// <summary>
    /// Raised with the star value and the level the playground's heroes are to have.
    /// </summary>
    public class UpdatePlaygroundLevelSettingsSignal : Signal<int, int>
    {
    }
}
