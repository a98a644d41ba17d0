using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.api
{
    /// <summary>
    /// Takes the player to the screen where a quest's condition can be worked on.
    /// </summary>
    public interface IQuestGuideResolver
    {
        void Guide(QuestConfigurationVO quest);
    }
}
