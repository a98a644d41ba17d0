using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services.api
{
    /// <summary>
    /// Serves the guide resolver of each quest condition that has one.
    /// </summary>
    public interface IQuestGuideResolverProvider
    {
        Dictionary<QuestConditionTypes, IQuestGuideResolver> GetResolvers();
    }
}
