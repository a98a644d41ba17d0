using System;
using System.Collections.Generic;
using System.Text.Json;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Service
{
    /// <summary>
    /// The running events by kind. It answers GetEventsSignal from its creation on: it asks the server
    /// for the events of that kind, keeps them with their reward tiers and leaderboards and raises
    /// EventsUpdatedSignal. While it holds events, it raises EventTimerUpdatedSignal for each every
    /// second, and EventFinishedSignal once when one ends.
    /// </summary>
    public class EventService
    {
        private readonly Dictionary<GameEventTypes, List<EventEntity>> events = new Dictionary<GameEventTypes, List<EventEntity>>();
        private readonly HashSet<int> finishedEventIds = new HashSet<int>();
        private RecurrentGameTimedAction timer;

        public EventService()
        {
            SignalRegistry<GameEventTypes>.Get<GetEventsSignal>().AddListener(RequestEvents);
        }

        public IList<EventEntity> GetEvents(GameEventTypes eventType)
        {
            List<EventEntity> result;
            return events.TryGetValue(eventType, out result) ? result : new List<EventEntity>();
        }

        public int GetEventsCount(GameEventTypes eventType)
        {
            return GetEvents(eventType).Count;
        }

        /// <summary>
        /// The event of that kind and id the client holds; null for none.
        /// </summary>
        public EventEntity GetEvent(GameEventTypes eventType, int eventId)
        {
            foreach (EventEntity eventEntity in GetEvents(eventType))
            {
                if (eventEntity.Id == eventId)
                {
                    return eventEntity;
                }
            }
            return null;
        }

        /// <summary>
        /// Finished once its end time has passed; an event the client doesn't hold counts as finished.
        /// </summary>
        public EventStatuses GetEventStatus(GameEventTypes eventType, int eventId)
        {
            EventEntity eventEntity = GetEvent(eventType, eventId);
            return eventEntity != null && SecondsRemaining(eventEntity) > 0f ? EventStatuses.EVENT_STATUS_RUNNING : EventStatuses.EVENT_STATUS_FINISHED;
        }

        public IList<ProgressEventRewardEntity> GetProgressRewards(GameEventTypes eventType, int eventId)
        {
            return GetEvent(eventType, eventId).ProgressRewards;
        }

        public IList<RankingEventRewardEntity> GetRankingRewards(GameEventTypes eventType, int eventId)
        {
            return GetEvent(eventType, eventId).RankingRewards;
        }

        public EventLeaderboardVO GetLeaderboardInfo(GameEventTypes eventType, int eventId)
        {
            return GetEvent(eventType, eventId).Leaderboard;
        }

        /// <summary>
        /// The points the player still needs for the lowest progress tier above their points; -1 when
        /// they have reached every tier.
        /// </summary>
        public int GetPointsToNextProgressReward(GameEventTypes eventType, int eventId)
        {
            EventEntity eventEntity = GetEvent(eventType, eventId);
            int points = eventEntity.Leaderboard.MyRank.Amount;
            foreach (ProgressEventRewardEntity tier in eventEntity.ProgressRewards)
            {
                if (tier.RequiredProgress > points)
                {
                    return tier.RequiredProgress - points;
                }
            }
            return -1;
        }

        private void RequestEvents(GameEventTypes eventType)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "type", eventType.ToString() } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("events", request, answer => SetEvents(eventType, answer));
        }

        /// <summary>
        /// Keeps the events of an answer, their rewards looked up by id, and starts the timer.
        /// </summary>
        private void SetEvents(GameEventTypes eventType, JsonElement answer)
        {
            List<EventEntity> received = RiftWorldsClientService.Read<List<EventEntity>>(answer.GetProperty("events"));
            RewardConfigurationService rewardConfiguration = ServiceRegistry.Get<RewardConfigurationService>();
            foreach (EventEntity eventEntity in received)
            {
                eventEntity.ProgressRewards.ForEach(tier => tier.Reward = rewardConfiguration.GetRewardById(tier.RewardId));
                eventEntity.RankingRewards.ForEach(tier => tier.Reward = rewardConfiguration.GetRewardById(tier.RewardId));
            }
            events[eventType] = received;

            if (timer == null)
            {
                timer = new RecurrentGameTimedAction(Tick, 1f, 1f, false);
                ServiceRegistry.Get<TimedActionService>().Add(timer);
            }
            SignalRegistry<GameEventTypes>.Get<EventsUpdatedSignal>().Dispatch(eventType);
        }

        private void Tick()
        {
            foreach (KeyValuePair<GameEventTypes, List<EventEntity>> kind in events)
            {
                foreach (EventEntity eventEntity in kind.Value.ToArray())
                {
                    float secondsRemaining = SecondsRemaining(eventEntity);
                    SignalRegistry<GameEventTypes, int, float>.Get<EventTimerUpdatedSignal>().Dispatch(kind.Key, eventEntity.Id, secondsRemaining);
                    if (secondsRemaining <= 0f && finishedEventIds.Add(eventEntity.Id))
                    {
                        SignalRegistry<GameEventTypes, int>.Get<EventFinishedSignal>().Dispatch(kind.Key, eventEntity.Id);
                    }
                }
            }
        }

        private static float SecondsRemaining(EventEntity eventEntity)
        {
            return (float)Math.Max(0.0, eventEntity.EndTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0);
        }
    }
}
