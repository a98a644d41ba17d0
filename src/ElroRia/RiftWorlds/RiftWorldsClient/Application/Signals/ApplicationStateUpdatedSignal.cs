using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Application.Enum;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals
{
    /// <summary>
    /// Raised by ApplicationStateModel with the state the application has entered.
    /// </summary>
    public class ApplicationStateUpdatedSignal : Signal<ApplicationStates>
    {
    }
}
