using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Rewarddata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RewardInbox.Services
{
    /// <summary>
    /// The player's inbox: RewardInboxModel holds what the server sent. From its creation on it asks the
    /// server for the inbox when GetRewardInboxDataSignal asks, and has it give the player one entry's
    /// reward (CollectInboxRewardSignal) or those of every entry of a type
    /// (CollectAllInboxRewardsOfTypeSignal); the player's state after that goes to the services that keep
    /// it and InboxRewardCollectedSignal is raised with what was given. While entries expire,
    /// UpdateRewardInboxExpirationTimesSignal is raised every second.
    /// </summary>
    public class RewardInboxService
    {
        private RecurrentGameTimedAction expirationTimer;

        public RewardInboxService()
        {
            SignalRegistry.Get<GetRewardInboxDataSignal>().AddListener(RequestInbox);
            SignalRegistry<int>.Get<CollectInboxRewardSignal>().AddListener(id =>
                Collect("collectInboxReward", new Dictionary<string, object> { { "id", id } }));
            SignalRegistry<RewardTypes>.Get<CollectAllInboxRewardsOfTypeSignal>().AddListener(type =>
                Collect("collectAllInboxRewards", new Dictionary<string, object> { { "type", type.ToString() } }));
        }

        /// <summary>
        /// Keeps the inbox the server sent and raises RewardInboxUpdatedSignal.
        /// </summary>
        public void SetEntries(IList<RewardInboxEntryVO> newEntries)
        {
            ModelRegistry.Get<RewardInboxModel>().SetEntries(newEntries);
            UpdateExpirationTimer(newEntries);
            SignalRegistry.Get<RewardInboxUpdatedSignal>().Dispatch();
        }

        public int GetTotalCollectableRewardCount()
        {
            return ModelRegistry.Get<RewardInboxModel>().Entries.Count;
        }

        private void RequestInbox()
        {
            ServiceRegistry.Get<RiftWorldsClientService>().Request("inbox", null, answer =>
                SetEntries(RiftWorldsClientService.ReadInbox(answer.GetProperty("inbox"))));
        }

        /// <summary>
        /// Sends a collect request; the answer holds what was given, the inbox and the player's state after
        /// it.
        /// </summary>
        private void Collect(string type, Dictionary<string, object> request)
        {
            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            client.Request(type, request, answer =>
            {
                client.ReadGrantedState(answer);
                SetEntries(RiftWorldsClientService.ReadInbox(answer.GetProperty("inbox")));
                SignalRegistry<RewardVO>.Get<InboxRewardCollectedSignal>().Dispatch(RiftWorldsClientService.ReadReward(answer.GetProperty("reward")));
            });
        }

        private void UpdateExpirationTimer(IList<RewardInboxEntryVO> entries)
        {
            bool expiring = false;
            foreach (RewardInboxEntryVO entry in entries)
            {
                expiring |= entry.IsExpirable;
            }

            TimedActionService timedActions = ServiceRegistry.Get<TimedActionService>();
            if (expiring && expirationTimer == null)
            {
                expirationTimer = new RecurrentGameTimedAction(() => SignalRegistry.Get<UpdateRewardInboxExpirationTimesSignal>().Dispatch(), 1f, 1f, false);
                timedActions.Add(expirationTimer);
            }
            else if (!expiring && expirationTimer != null)
            {
                timedActions.Remove(expirationTimer);
                expirationTimer = null;
            }
        }
    }
}
