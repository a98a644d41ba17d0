using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals
{
    /// <summary>
    /// Raised when the server has sent the guide quests anew.
    /// </summary>
    public class GuideQuestsUpdatedSignal : Signal
    {
    }
}
