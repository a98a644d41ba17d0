// Stand-in for the game server: the game's balancing that the server's rules read, from the game's own
// configuration assets (Resources/Configuration, copied beside the server's assembly by the build).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Hero progression (maximum levels by star value, the XP a level needs, the XP a food hero gives, the
    /// soft currency each food hero costs and the evolution costs), each hero configuration's world and
    /// rarity, the shop's balancing (ShopBalancing.cs), the configured rewards, the chests and rune drops
    /// (RewardBalancing.cs), the quests (QuestBalancing.cs), the point events' conditions and tiers, and the
    /// runes' prices: what unequipping costs, what selling gives and the power-up table.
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
        private readonly Dictionary<int, int> runeUnequipCosts = new Dictionary<int, int>();
        private readonly Dictionary<int, int> runeSetSellValues = new Dictionary<int, int>();
        private readonly Dictionary<int, float> runeTypeSellFactors = new Dictionary<int, float>();
        private readonly Dictionary<int, float> runeStarSellFactors = new Dictionary<int, float>();
        private readonly Dictionary<int, float> runeLevelSellFactors = new Dictionary<int, float>();
        private readonly Dictionary<(int, int), int> runePowerUpSCCosts = new Dictionary<(int, int), int>();
        private readonly Dictionary<(int, int), int> runePowerUpHCCosts = new Dictionary<(int, int), int>();
        private readonly Dictionary<(int, int), float> runePowerUpChances = new Dictionary<(int, int), float>();
        private readonly Dictionary<(string, int), float> runePrimaryGrowth = new Dictionary<(string, int), float>();
        private readonly List<(int, RuneEffectRecord)> runeSecondaryEffects = new List<(int, RuneEffectRecord)>();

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
            ReadTable(progression, "HeroRequiredXpLookUp", balancing.requiredXp, value => value.GetInt32());
            ReadTable(progression, "HeroPowerUpXpGainLookup", balancing.powerUpXpGain, value => value.GetInt32());
            ReadTable(progression, "HeroPowerUpCostsLookup", balancing.powerUpXpCost, value => value.GetInt32());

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
            balancing.LoadRunes(resourcesDirectory);
            balancing.LoadRewards(resourcesDirectory);
            balancing.LoadQuests(resourcesDirectory);
            balancing.LoadPvE(resourcesDirectory);
            balancing.LoadPvP(resourcesDirectory);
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
        /// The hard currency taking a rune of a star value off a hero costs; 0 for a star value the table lacks.
        /// </summary>
        public int GetRuneUnequipCost(int stars)
        {
            int cost;
            runeUnequipCosts.TryGetValue(stars, out cost);
            return cost;
        }

        /// <summary>
        /// The soft currency a rune sells for: its set's base value times the factors of its shape, stars
        /// and level (1 where the configuration has none), without the fraction.
        /// </summary>
        public int GetRuneSellPrice(RuneRecord rune)
        {
            int baseValue;
            runeSetSellValues.TryGetValue(rune.SetId, out baseValue);
            float value = baseValue;
            value *= Factor(runeTypeSellFactors, rune.Type);
            value *= Factor(runeStarSellFactors, rune.Stars);
            value *= Factor(runeLevelSellFactors, rune.Level);
            return (int)value;
        }

        /// <summary>
        /// The soft currency powering up a rune of a star value at a level costs; false at its maximum level,
        /// where the table has no cost.
        /// </summary>
        public bool TryGetRunePowerUpCost(int stars, int level, out int softCurrency)
        {
            return runePowerUpSCCosts.TryGetValue((stars, level), out softCurrency);
        }

        /// <summary>
        /// The hard currency a power-up that always succeeds costs.
        /// </summary>
        public int GetRuneGuaranteedPowerUpCost(int stars, int level)
        {
            return Lookup(runePowerUpHCCosts, stars, level);
        }

        /// <summary>
        /// The chance, from 0 to 1, that a power-up for soft currency succeeds.
        /// </summary>
        public float GetRunePowerUpChance(int stars, int level)
        {
            float chance;
            runePowerUpChances.TryGetValue((stars, level), out chance);
            return chance;
        }

        /// <summary>
        /// How much a level raises a primary effect of a rune of a star value.
        /// </summary>
        public float GetRunePrimaryGrowth(string effect, int stars)
        {
            float growth;
            runePrimaryGrowth.TryGetValue((effect, stars), out growth);
            return growth;
        }

        /// <summary>
        /// The secondary effects a power-up can add to a rune of a star value, in the configuration's order,
        /// each with the value it adds.
        /// </summary>
        public List<RuneEffectRecord> GetRuneSecondaryEffects(int stars)
        {
            return runeSecondaryEffects.FindAll(secondary => secondary.Item1 == stars).ConvertAll(secondary => secondary.Item2);
        }

        private void LoadRunes(string resourcesDirectory)
        {
            foreach (JsonElement cost in ReadAsset(resourcesDirectory, "Configuration/RuneUnequipCostsConfiguration").GetProperty("RuneUnequipCosts").EnumerateArray())
            {
                runeUnequipCosts[cost.GetProperty("Stars").GetInt32()] = cost.GetProperty("HardCurrencyCost").GetInt32();
            }
            foreach (JsonElement set in ReadAsset(resourcesDirectory, "Configuration/RuneSellCostsSetConfiguration").GetProperty("RuneSellCostsSet").EnumerateArray())
            {
                runeSetSellValues[set.GetProperty("SetId").GetInt32()] = set.GetProperty("BaseValue").GetInt32();
            }
            ReadFactors(resourcesDirectory, "RuneSellCostsPositionFactor", "RuneType", runeTypeSellFactors);
            ReadFactors(resourcesDirectory, "RuneSellCostsStarGradeFactor", "Stars", runeStarSellFactors);
            ReadFactors(resourcesDirectory, "RuneSellCostsStatusFactor", "Level", runeLevelSellFactors);

            JsonElement upgrade = ReadAsset(resourcesDirectory, "Configuration/RuneUpgradeConfiguration");
            ReadTable(upgrade, "RuneUpgradeSCCostLookUp", runePowerUpSCCosts, value => value.GetInt32());
            ReadTable(upgrade, "RuneUpgradeHCCostLookUp", runePowerUpHCCosts, value => value.GetInt32());
            ReadTable(upgrade, "RuneUpgradeProbabilitiesLookUp", runePowerUpChances, value => value.GetSingle());
            foreach (JsonElement growth in upgrade.GetProperty("RuneUpgradePrimaryEffect").EnumerateArray())
            {
                runePrimaryGrowth[(growth.GetProperty("Effect").GetString(), growth.GetProperty("Stars").GetInt32())] = growth.GetProperty("IncreasePerLevel").GetSingle();
            }
            foreach (JsonElement secondary in upgrade.GetProperty("RuneUpgradeSecondaryEffect").EnumerateArray())
            {
                RuneEffectRecord effect = new RuneEffectRecord { EffectType = secondary.GetProperty("Effect").GetString(), EffectValue = secondary.GetProperty("Value").GetSingle() };
                runeSecondaryEffects.Add((secondary.GetProperty("Stars").GetInt32(), effect));
            }
        }

        private static void ReadFactors(string resourcesDirectory, string name, string key, Dictionary<int, float> factors)
        {
            foreach (JsonElement factor in ReadAsset(resourcesDirectory, "Configuration/" + name + "Configuration").GetProperty(name).EnumerateArray())
            {
                factors[factor.GetProperty(key).GetInt32()] = factor.GetProperty("Factor").GetSingle();
            }
        }

        private static float Factor(Dictionary<int, float> factors, int key)
        {
            float factor;
            return factors.TryGetValue(key, out factor) ? factor : 1f;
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

        private static void ReadTable<T>(JsonElement asset, string name, Dictionary<(int, int), T> table, Func<JsonElement, T> read)
        {
            foreach (JsonElement entry in asset.GetProperty(name).GetProperty("Entries").EnumerateArray())
            {
                table[(entry.GetProperty("ColumnKey").GetInt32(), entry.GetProperty("RowKey").GetInt32())] = read(entry.GetProperty("Value"));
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
