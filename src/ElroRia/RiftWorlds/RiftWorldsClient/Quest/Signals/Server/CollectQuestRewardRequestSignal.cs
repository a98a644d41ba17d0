using ElroRia.RiftWorlds.Communication.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server
{
    /// <summary>
    /// Asks the server for the reward of a completed quest, by quest id.
    /// </summary>
    public class CollectQuestRewardRequestSignal : Signal<int>
    {
    }
}
