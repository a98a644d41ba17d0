using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.VersionCheck.Signals
{
    /// <summary>
    /// Raised when the server has accepted the client's version; VersionInfoModel holds the versions.
    /// </summary>
    public class VersionCheckPassedSignal : Signal
    {
    }
}
