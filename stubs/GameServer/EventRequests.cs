// Stand-in for the game server: the requests of the events screens: point events, prime offers and rating.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Answers the running point events with the player's tiers and the leaderboard, adds the points a
    /// won battle gives (granting the progress tiers it reaches into the inbox), notes the prime popups
    /// shown and the rating. The caller holds the store's SyncRoot.
    /// </summary>
    public class EventRequests
    {
        /// <summary>
        /// Rows of a leaderboard sent, from the first.
        /// </summary>
        public const int LeaderboardSize = 20;

        public const string Reached = "EVENT_REWARD_STATUS_COLLECTED";
        public const string NotReached = "EVENT_REWARD_STATUS_NOT_UNLOCKED";

        private readonly PlayerStore store;
        private readonly GameBalancing balancing;

        public EventRequests(PlayerStore store, GameBalancing balancing)
        {
            this.store = store;
            this.balancing = balancing;
        }

        /// <summary>
        /// The events of a kind that run at a time (started, not ended), each with the player's
        /// progress tiers (reached ones collected), its ranking tiers (given when it ends, so not yet)
        /// and its leaderboard: the players with points, most first, and the player's own row (rank -1
        /// without points).
        /// </summary>
        public object GetEvents(PlayerRecord player, string type, long now)
        {
            List<object> events = new List<object>();
            foreach (EventRecord running in Running(now).Where(e => e.Type == type))
            {
                PointEventBalancing rules = balancing.GetPointEvent(running.ConfigId);
                int points = GetPoints(player, running.Id);
                List<Dictionary<string, object>> ranks = Ranking(running.Id);
                Dictionary<string, object> myRank = ranks.Find(rank => (long)rank["playerId"] == player.Id) ?? Row(player, -1, 0);
                events.Add(new Dictionary<string, object>
                {
                    { "id", running.Id },
                    { "titleLocaKey", running.TitleLocaKey },
                    { "configId", running.ConfigId },
                    { "endTime", running.EndTime },
                    { "progressRewards", rules.ProgressTiers.Select(tier => new Dictionary<string, object> { { "requiredProgress", tier.RequiredProgress }, { "rewardId", tier.RewardId }, { "status", points >= tier.RequiredProgress ? Reached : NotReached } }).ToList() },
                    { "rankingRewards", rules.RankingTiers.Select(tier => new Dictionary<string, object> { { "minRank", tier.MinRank }, { "rewardId", tier.RewardId }, { "status", NotReached } }).ToList() },
                    { "leaderboard", new Dictionary<string, object> { { "ranks", ranks.Take(LeaderboardSize).ToList() }, { "myRank", myRank } } }
                });
            }
            return new Dictionary<string, object> { { "events", events } };
        }

        /// <summary>
        /// Adds the points a condition (the client's EventConditionTypes name, e.g. PVE_BATTLE_WON)
        /// gives in each running event whose rules name it, and puts the reward of each progress tier
        /// the points reach for the first time in the player's inbox. Answers the player's points by
        /// event id.
        /// </summary>
        public Dictionary<int, int> AddPoints(PlayerRecord player, string condition, long now)
        {
            foreach (EventRecord running in Running(now))
            {
                int gained;
                PointEventBalancing rules = balancing.GetPointEvent(running.ConfigId);
                if (!rules.ConditionPoints.TryGetValue(condition, out gained))
                {
                    continue;
                }
                int before = GetPoints(player, running.Id);
                int after = before + gained;
                if (player.EventPoints == null)
                {
                    player.EventPoints = new Dictionary<int, int>();
                }
                player.EventPoints[running.Id] = after;
                foreach ((int RequiredProgress, int RewardId) tier in rules.ProgressTiers)
                {
                    if (before < tier.RequiredProgress && tier.RequiredProgress <= after)
                    {
                        InboxRequests.Add(player, "rewardinbox_sender_event", balancing.GetRewardParts(tier.RewardId));
                    }
                }
            }
            return player.EventPoints ?? new Dictionary<int, int>();
        }

        /// <summary>
        /// Notes that a prime offer's popup (the client's PrimeTypes name) was shown, so it doesn't
        /// open by itself again during the offer.
        /// </summary>
        public object SetPrimePopupDisplayed(PlayerRecord player, JsonElement data)
        {
            string type = data.GetProperty("type").GetString();
            if (type == "PrimeDay" && player.PrimeDay != null)
            {
                player.PrimeDay.PopupDisplayed = true;
            }
            else if (type == "PrimeTime" && player.PrimeTime != null)
            {
                player.PrimeTime.PopupDisplayed = true;
            }
            else
            {
                throw new RequestRefusedException("no " + type + " offer to show");
            }
            return new Dictionary<string, object>();
        }

        public object SetGameRated(PlayerRecord player)
        {
            Rating(player).Rated = true;
            return new Dictionary<string, object>();
        }

        public object PostponeRating(PlayerRecord player, long now)
        {
            Rating(player).LastPostponeTime = now;
            return new Dictionary<string, object>();
        }

        private IEnumerable<EventRecord> Running(long now)
        {
            return store.Events.Where(e => e.StartTime <= now && now < e.EndTime);
        }

        private static int GetPoints(PlayerRecord player, int eventId)
        {
            int points;
            return player.EventPoints != null && player.EventPoints.TryGetValue(eventId, out points) ? points : 0;
        }

        /// <summary>
        /// The players with points in an event, most points first (the lower id first on a tie), ranked
        /// from 1.
        /// </summary>
        private List<Dictionary<string, object>> Ranking(int eventId)
        {
            List<PlayerRecord> ranked = store.Players.Where(p => GetPoints(p, eventId) > 0).OrderByDescending(p => GetPoints(p, eventId)).ThenBy(p => p.Id).ToList();
            return ranked.Select((p, index) => Row(p, index + 1, GetPoints(p, eventId))).ToList();
        }

        private static Dictionary<string, object> Row(PlayerRecord player, int rank, int points)
        {
            return new Dictionary<string, object>
            {
                { "playerId", player.Id },
                { "name", player.Profile.Name },
                { "leaderHeroConfigId", LeaderConfigId(player) },
                { "rank", rank },
                { "amount", points }
            };
        }

        /// <summary>
        /// The hero configuration of the leader of the player's first battle team; 0 for none.
        /// </summary>
        private static int LeaderConfigId(PlayerRecord player)
        {
            TeamRecord team = player.Teams == null ? null : player.Teams.Find(t => t.TeamType == "Battle");
            HeroRecord leader = team == null || player.Heroes == null ? null : player.Heroes.Find(h => h.Id == team.LeaderId);
            return leader != null ? leader.ConfigId : 0;
        }

        private static RatingRecord Rating(PlayerRecord player)
        {
            if (player.Rating == null)
            {
                player.Rating = new RatingRecord();
            }
            return player.Rating;
        }
    }
}
