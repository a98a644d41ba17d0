using System;
using System.Collections.Generic;
using System.Linq;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services
{
    /// <summary>
    /// The player's quests: QuestModel holds what the server sent. From its creation on it keeps the quests
    /// the server pushes once it has counted them ("quests"), asks the server for the quests of the lists
    /// GetQuestLogRequestSignal names, and has it give a completed quest's reward
    /// (CollectQuestRewardRequestSignal); the player's state after that goes to the services that keep it
    /// and CollectQuestRewardResponseSignal is raised with what was given.
    /// </summary>
    public class QuestService
    {
        public QuestService()
        {
            SignalRegistry<IList<QuestTypes>>.Get<GetQuestLogRequestSignal>().AddListener(RequestQuestLog);
            SignalRegistry<int>.Get<CollectQuestRewardRequestSignal>().AddListener(CollectReward);
            ServiceRegistry.Get<RiftWorldsClientService>().Listen("quests", pushed =>
                SetQuests((QuestTypes[])Enum.GetValues(typeof(QuestTypes)), RiftWorldsClientService.Read<List<QuestVO>>(pushed.GetProperty("quests"))));
        }

        /// <summary>
        /// Keeps the quests the server sent for the lists named and raises QuestLogUpdatedSignal, and
        /// GuideQuestsUpdatedSignal when the guide quests are among them.
        /// </summary>
        public void SetQuests(IList<QuestTypes> types, IList<QuestVO> quests)
        {
            ModelRegistry.Get<QuestModel>().SetQuests(types, quests);
            SignalRegistry.Get<QuestLogUpdatedSignal>().Dispatch();
            SignalRegistry<TutorialHooks>.Get<ExecuteTutorialHookSignal>().Dispatch(TutorialHooks.QuestProgressChange);
            if (types.Contains(QuestTypes.QUEST_TYPE_GUIDE))
            {
                SignalRegistry.Get<GuideQuestsUpdatedSignal>().Dispatch();
            }
        }

        private void RequestQuestLog(IList<QuestTypes> types)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "types", types.Select(type => type.ToString()).ToList() } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("questLog", request, answer =>
                SetQuests(types, RiftWorldsClientService.Read<List<QuestVO>>(answer.GetProperty("quests"))));
        }

        private void CollectReward(int questId)
        {
            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            client.Request("collectQuestReward", new Dictionary<string, object> { { "questId", questId } }, answer =>
            {
                client.ReadGrantedState(answer);
                SignalRegistry<RewardVO>.Get<CollectQuestRewardResponseSignal>().Dispatch(RiftWorldsClientService.ReadReward(answer.GetProperty("reward")));
            });
        }
    }
}
