using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Settings.Signals
{
    /// <summary>
    /// Raised after one of the player's settings has changed; listeners read the new values from the
    /// SettingsService.
    /// </summary>
    public class SettingsUpdatedSignal : Signal
    {
    }
}
