using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Localization.Signals
{
    /// <summary>
    /// Raised after the language has changed, so views set their texts again.
    /// </summary>
    public class RefreshLocalizationSignal : Signal
    {
    }
}
