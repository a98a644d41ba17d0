// Stand-in for the game server: the game's balancing that the server's rules read, from the game's own
// configuration assets (Resources/Configuration, copied beside the server's assembly by the build).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Hero progression (maximum levels by star value, the XP a level needs, the XP a food hero gives, the
    /// soft currency each food hero costs and the evolution costs), each hero configuration's world and
    /// rarity, the shop's balancing (ShopBalancing.cs), the configured rewards and the point events'
    /// conditions and tiers.
    /// </summary>
    public partial class GameBalancing
    {
        private readonly Dictionary<int, int> maxLevels = new Dictionary<int, int>();
        private readonly Dictionary<int, int> evolutionCosts = new Dictionary<int, int>();
        private readonly Dictionary<(int, int), int> requiredXp = new Dictionary<(int, int), int>();
        private readonly Dictionary<(int, int), int> powerUpXpGain = new Dictionary<(int, int), int>();
        private readonly Dictionary<(int, int), int> powerUpXpCost = new Dictionary<(int, int), int>();
        private readonly Dictionary<int, string> heroWorlds = new Dictionary<int, string>();
        private readonly Dictionary<int, string> heroRarities = new Dictionary<int, string>();
        private readonly Dictionary<int, PointEventBalancing> pointEvents = new Dictionary<int, PointEventBalancing>();

        public int MaxStarLevel { get; private set; }

        public static string DefaultResourcesDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(GameBalancing).Assembly.Location), "Resources"); }
        }

        public static GameBalancing Load(string resourcesDirectory)
        {
            GameBalancing balancing = new GameBalancing();
            JsonElement progression = ReadAsset(resourcesDirectory, "Configuration/HeroProgressionConfiguration");
            balancing.MaxStarLevel = progression.GetProperty("MaxStarLevel").GetInt32();
            foreach (JsonProperty maxLevel in progression.GetProperty("MaxLevels").EnumerateObject())
            {
                balancing.maxLevels[int.Parse(maxLevel.Name)] = maxLevel.Value.GetInt32();
            }
            foreach (JsonElement cost in progression.GetProperty("EvolutionCosts").EnumerateArray())
            {
                balancing.evolutionCosts[cost.GetProperty("NewHeroStars").GetInt32()] = cost.GetProperty("SCCost").GetInt32();
            }
            ReadTable(progression, "HeroRequiredXpLookUp", balancing.requiredXp);
            ReadTable(progression, "HeroPowerUpXpGainLookup", balancing.powerUpXpGain);
            ReadTable(progression, "HeroPowerUpCostsLookup", balancing.powerUpXpCost);

            foreach (JsonElement hero in ReadAsset(resourcesDirectory, "Configuration/Heroes/HeroCollection").GetProperty("Heroes").EnumerateArray())
            {
                JsonElement heroBalancing = ReadAsset(resourcesDirectory, hero.GetProperty("$asset").GetString()).GetProperty("Balancing");
                JsonElement world;
                int heroId = heroBalancing.GetProperty("Id").GetInt32();
                balancing.heroWorlds[heroId] = heroBalancing.TryGetProperty("World", out world) ? world.GetString() : "";
                balancing.heroRarities[heroId] = heroBalancing.GetProperty("Rarity").GetString();
            }
            balancing.LoadShop(resourcesDirectory);

            foreach (JsonProperty pointEvent in ReadAsset(resourcesDirectory, "Configuration/Events/PointEventConfigurations").GetProperty("PointEventConfigurations").EnumerateObject())
            {
                balancing.pointEvents[int.Parse(pointEvent.Name)] = PointEventBalancing.Read(pointEvent.Value);
            }
            return balancing;
        }

        public int GetMaximumLevel(int starValue)
        {
            int level;
            return maxLevels.TryGetValue(starValue, out level) ? level : 0;
        }

        public int GetRequiredXp(int starValue, int level)
        {
            return Lookup(requiredXp, starValue, level);
        }

        public int GetPowerUpXpGain(int starValue, int level)
        {
            return Lookup(powerUpXpGain, starValue, level);
        }

        public int GetPowerUpXpCost(int starValue, int level)
        {
            return Lookup(powerUpXpCost, starValue, level);
        }

        /// <summary>
        /// The soft currency evolving to a star value costs.
        /// </summary>
        public int GetEvolutionCost(int newStarValue)
        {
            return Lookup(evolutionCosts, newStarValue);
        }

        /// <summary>
        /// The parts a configured reward gives, each at the most of its range.
        /// </summary>
        public List<RewardPartRecord> GetRewardParts(int rewardId)
        {
            return GetReward(rewardId).ConvertAll(part => new RewardPartRecord { Type = part.Type, ItemId = part.ItemId, Amount = part.Max });
        }

        public PointEventBalancing GetPointEvent(int configId)
        {
            return Lookup(pointEvents, configId);
        }

        public bool AreOfSameWorld(int configId, int otherConfigId)
        {
            string world;
            string otherWorld;
            return heroWorlds.TryGetValue(configId, out world) && heroWorlds.TryGetValue(otherConfigId, out otherWorld) && world == otherWorld;
        }

        /// <summary>
        /// The hero configurations of a rarity (the client's Rarities name), by id.
        /// </summary>
        public List<int> GetHeroesOfRarity(string rarity)
        {
            List<int> heroes = new List<int>();
            foreach (KeyValuePair<int, string> hero in heroRarities)
            {
                if (hero.Value == rarity)
                {
                    heroes.Add(hero.Key);
                }
            }
            heroes.Sort();
            return heroes;
        }

        private static TValue Lookup<TKey, TValue>(Dictionary<TKey, TValue> table, TKey key)
        {
            TValue value;
            if (!table.TryGetValue(key, out value))
            {
                throw new RequestRefusedException("no balancing value for " + key);
            }
            return value;
        }

        private static int Lookup(Dictionary<(int, int), int> table, int starValue, int level)
        {
            return Lookup(table, (starValue, level));
        }

        private static void ReadTable(JsonElement asset, string name, Dictionary<(int, int), int> table)
        {
            foreach (JsonElement entry in asset.GetProperty(name).GetProperty("Entries").EnumerateArray())
            {
                table[(entry.GetProperty("ColumnKey").GetInt32(), entry.GetProperty("RowKey").GetInt32())] = entry.GetProperty("Value").GetInt32();
            }
        }

        private static JsonElement ReadAsset(string resourcesDirectory, string path)
        {
            string text = File.ReadAllText(Path.Combine(resourcesDirectory, path + ".json"));
            using (JsonDocument document = JsonDocument.Parse(text, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                return document.RootElement.Clone();
            }
        }
    }
}
