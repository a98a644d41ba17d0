// Stand-in for the game server: the player's quests: their log, the counting of their conditions and their rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Answers the quest log and grants a completed quest's reward once, by the game's quest configuration.
    /// The requests whose changes quests count call Count. The caller holds the store's SyncRoot.
    /// </summary>
    public class QuestRequests
    {
        /// <summary>
        /// The conditions that name a total the player reaches rather than something done; Count takes
        /// their amount as the player's total.
        /// </summary>
        private static readonly HashSet<string> Totals = new HashSet<string> { "HEROES_COUNT", "EQUIP_HEROES_COUNT", "EQUIP_HEROES_2_FULL_RUNES", "REACH_STARS", "REACH_WAVE_X" };

        private const string Daily = "QUEST_TYPE_DAILY";

        private readonly GameBalancing balancing;
        private readonly Random random;

        public QuestRequests(GameBalancing balancing, Random random)
        {
            this.balancing = balancing;
            this.random = random;
        }

        /// <summary>
        /// The player's quests of the lists asked for.
        /// </summary>
        public object GetLog(PlayerRecord player, JsonElement data)
        {
            List<string> types = data.GetProperty("types").EnumerateArray().Select(type => type.GetString()).ToList();
            return new Dictionary<string, object> { { "quests", Quests(player).FindAll(quest => types.Contains(quest.Type)) } };
        }

        /// <summary>
        /// Grants the reward of a completed quest and marks it claimed; a quest in progress or claimed
        /// already is refused. A claimed guide quest brings the next one of the configuration, and a claimed
        /// daily quest counts for COMPLETE_DAILY_MISSION_X. Answers what was given and the player's state.
        /// </summary>
        public object Collect(PlayerRecord player, JsonElement data)
        {
            int id = data.GetProperty("questId").GetInt32();
            QuestRecord quest = Quests(player).Find(q => q.Id == id);
            if (quest == null)
            {
                throw new RequestRefusedException("no quest " + id);
            }
            if (quest.State != QuestRecord.Complete)
            {
                throw new RequestRefusedException("quest " + id + " has no reward to collect: it is " + quest.State);
            }

            List<RewardPartRecord> given = PlayerRewards.Grant(player, balancing.GetReward(balancing.GetQuest(id).RewardId), balancing, random);
            quest.State = QuestRecord.Claimed;
            if (quest.Type == GameBalancing.Quest.Guide)
            {
                GameBalancing.Quest next = balancing.GetNextGuideQuest(id);
                if (next != null && !player.Quests.Exists(q => q.Id == next.Id))
                {
                    player.Quests.Add(new QuestRecord { Id = next.Id, Type = next.Type, State = QuestRecord.InProgress });
                }
            }
            if (quest.Type == Daily)
            {
                Count(player, balancing, "COMPLETE_DAILY_MISSION_X", 1);
            }
            return PlayerRewards.Answer(player, given);
        }

        public static List<QuestRecord> Quests(PlayerRecord player)
        {
            if (player.Quests == null)
            {
                player.Quests = new List<QuestRecord>();
            }
            return player.Quests;
        }

        /// <summary>
        /// Counts what the player did for a condition (a QuestConditionTypes name): each of the player's
        /// quests in progress on it gains the amount, or reaches it for a total, up to the quest's
        /// repetitions; a quest that reaches them is complete.
        /// </summary>
        public static void Count(PlayerRecord player, GameBalancing balancing, string condition, int amount)
        {
            foreach (QuestRecord quest in Quests(player))
            {
                GameBalancing.Quest configuration = balancing.GetQuest(quest.Id);
                if (quest.State != QuestRecord.InProgress || configuration.ConditionType != condition)
                {
                    continue;
                }
                int progress = Totals.Contains(condition) ? Math.Max(quest.Progress, amount) : quest.Progress + amount;
                quest.Progress = Math.Min(progress, configuration.ConditionRepetitions);
                if (quest.Progress >= configuration.ConditionRepetitions)
                {
                    quest.State = QuestRecord.Complete;
                }
            }
        }
    }
}
