// Stand-in for the game server: a point event's rules, read from the game's PointEventConfigurations asset.
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// The points each condition (the client's EventConditionTypes name) gives, the progress tiers
    /// (points needed, reward id) and the ranking tiers (best rank, reward id), in ascending order.
    /// </summary>
    public class PointEventBalancing
    {
        public readonly Dictionary<string, int> ConditionPoints = new Dictionary<string, int>();
        public readonly List<(int RequiredProgress, int RewardId)> ProgressTiers = new List<(int, int)>();
        public readonly List<(int MinRank, int RewardId)> RankingTiers = new List<(int, int)>();

        public static PointEventBalancing Read(JsonElement configuration)
        {
            PointEventBalancing balancing = new PointEventBalancing();
            foreach (JsonElement condition in configuration.GetProperty("Conditions").EnumerateArray())
            {
                balancing.ConditionPoints[condition.GetProperty("Condition").GetString()] = condition.GetProperty("Points").GetInt32();
            }
            foreach (JsonElement tier in configuration.GetProperty("ProgressTiers").EnumerateArray())
            {
                balancing.ProgressTiers.Add((tier.GetProperty("RequiredProgress").GetInt32(), tier.GetProperty("RewardId").GetInt32()));
            }
            foreach (JsonElement tier in configuration.GetProperty("RankingTiers").EnumerateArray())
            {
                balancing.RankingTiers.Add((tier.GetProperty("MinRank").GetInt32(), tier.GetProperty("RewardId").GetInt32()));
            }
            return balancing;
        }
    }
}
