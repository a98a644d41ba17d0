using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Application.Signals
{
    /// <summary>
    /// Raised when the system pauses the application (true) and when it resumes it (false).
    /// </summary>
    public class ApplicationPauseStateSignal : Signal<bool>
    {
    }
}
