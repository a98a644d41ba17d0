// Stand-in for the game server: the player's reward inbox.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Gives the signed-in player the rewards waiting in the inbox: one entry, or every entry of a reward
    /// type (an entry is of the type of its first part). A given entry leaves the inbox; expired entries
    /// are dropped. Each answer holds what was given, the player's state after it and the inbox. The
    /// caller holds the store's SyncRoot.
    /// </summary>
    public class InboxRequests
    {
        private readonly GameBalancing balancing;
        private readonly Random random;

        public InboxRequests(GameBalancing balancing, Random random)
        {
            this.balancing = balancing;
            this.random = random;
        }

        /// <summary>
        /// The player's inbox without the entries expired at a time.
        /// </summary>
        public static List<InboxEntryRecord> Inbox(PlayerRecord player, long now)
        {
            if (player.Inbox == null)
            {
                player.Inbox = new List<InboxEntryRecord>();
            }
            player.Inbox.RemoveAll(entry => entry.ExpirationTimestamp != 0 && entry.ExpirationTimestamp <= now);
            return player.Inbox;
        }

        /// <summary>
        /// Puts an entry with the reward parts from a sender into the player's inbox.
        /// </summary>
        public static void Add(PlayerRecord player, string sender, List<RewardPartRecord> rewards)
        {
            if (player.Inbox == null)
            {
                player.Inbox = new List<InboxEntryRecord>();
            }
            int id = player.Inbox.Count == 0 ? 1 : player.Inbox.Max(entry => entry.Id) + 1;
            player.Inbox.Add(new InboxEntryRecord { Id = id, Sender = sender, Rewards = rewards });
        }

        public object GetInbox(PlayerRecord player, long now)
        {
            return new Dictionary<string, object> { { "inbox", Inbox(player, now) } };
        }

        public object Collect(PlayerRecord player, JsonElement data, long now)
        {
            int id = data.GetProperty("id").GetInt32();
            return Give(player, Inbox(player, now).FindAll(entry => entry.Id == id), "entry " + id, now);
        }

        public object CollectAll(PlayerRecord player, JsonElement data, long now)
        {
            string type = data.GetProperty("type").GetString();
            return Give(player, Inbox(player, now).FindAll(entry => entry.Rewards.Count > 0 && entry.Rewards[0].Type == type), "entry of type " + type, now);
        }

        private object Give(PlayerRecord player, List<InboxEntryRecord> entries, string what, long now)
        {
            if (entries.Count == 0)
            {
                throw new RequestRefusedException("no inbox " + what);
            }
            List<RewardPartRecord> parts = new List<RewardPartRecord>();
            entries.ForEach(entry => parts.AddRange(entry.Rewards));
            List<RewardPartRecord> given = PlayerRewards.Give(player, parts, balancing, random);
            player.Inbox.RemoveAll(entries.Contains);

            Dictionary<string, object> answer = PlayerRewards.Answer(player, given);
            answer["inbox"] = Inbox(player, now);
            return answer;
        }
    }
}
