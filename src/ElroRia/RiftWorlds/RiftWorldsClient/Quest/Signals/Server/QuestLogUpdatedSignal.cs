using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server
{
    /// <summary>
    /// Raised when the server has sent quests of the quest log anew.
    /// </summary>
    public class QuestLogUpdatedSignal : Signal
    {
    }
}
